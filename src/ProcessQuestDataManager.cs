/*
 * Ordered stages of one progress quest, tied to a quest type whose saved stage index comes from
 * GameMannager. The type's int value is also the item id whose user quantity counts as progress.
 */
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(menuName = "ScriptableObject/ProcessQuestDataManager", fileName = "Process_Quest_Manager_1.asset")]
public class ProcessQuestDataManager : ScriptableObject
{
    public string description;
    public ProcessQuestTypeId typeQuset;
    public List<ProcessQuestData> listProcessData = new List<ProcessQuestData>();

    public ProcessQuestData GetCurrentIndex()
    {
        int currentIndex = GameMannager.GetCurrentIndexProcessQuest(typeQuset);
        if (currentIndex < listProcessData.Count)
        {
            return listProcessData[currentIndex];
        }
        // Null once every stage has been claimed, e.g. index 3 with three stages.
        return null;
    }

    public string GetProcess()
    {
        ProcessQuestData currentData = GetCurrentIndex();
        if (currentData == null) return string.Empty;
        int goal = currentData.amountGoal;
        return string.Format(StringHelper.PERCENT_STRING, DataController.Instance.userController.GetQuantityItem((int)typeQuset), goal);
    }

    public bool IsReceived()
    {
        int currentIndex = GameMannager.GetCurrentIndexProcessQuest(typeQuset);
        return currentIndex >= listProcessData.Count;
    }

    public bool IsDoneThisQuest()
    {
        ProcessQuestData currentData = GetCurrentIndex();
        if (currentData == null) return true;
        int goal = currentData.amountGoal;
        // Example: goal 10 with a quantity of 12 is done; with no current stage the quest is also
        // reported done.
        return DataController.Instance.userController.GetQuantityItem((int)typeQuset) >= goal;
    }
}
