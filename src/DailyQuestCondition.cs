/*
 * Holds a quest goal as a value. Progress is the user's stored quantity for the item id equal to
 * the quest type; for example, 3 of 5 gives "Process : 3/5" and 0.6.
 */
using UnityEngine;
using System;

[Serializable]
public struct DailyQuestCondition
{
    public DailyQuestTypeId dailyQuestType;

    public int amountGoal;

    public bool IsDoneThisQuest()
    {
        return DataController.Instance.userController.GetQuantityItem((int)dailyQuestType) >= amountGoal;
    }

    public string GetProcess()
    {
        return string.Format("Process : {0}/{1}", DataController.Instance.userController.GetQuantityItem((int)dailyQuestType), amountGoal);
    }

    public float GetProcessPercent()
    {
        return (float)DataController.Instance.userController.GetQuantityItem((int)dailyQuestType) / amountGoal;
    }
}
