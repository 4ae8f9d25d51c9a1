/*
 * Defines one daily quest as an asset, with its goal, fixed base rewards, item rewards and flags.
 * Progress reads the user's quantity for the item id equal to the quest type. Received state is a
 * gift flag stored under the quest id.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(menuName = "ScriptableObject/DailyQuest", fileName = "DailyQuest_1.asset")]
public class DailyQuestData : ScriptableObject
{
    public int id;

    public DailyQuestTypeId dailyQuestType;

    public int amountGoal;

    public string missionDescription;

    public List<BaseItemReward> baseDataGift = new List<BaseItemReward>();

    public List<ItemReward> listItemReward = new List<ItemReward>();

    public bool IsOnlyOneRandomInList;

    public bool IsWatchVideoToIncrease;

    public ItemReward RewardToday()
    {
        // The index comes from one shared PlayerPrefs key, defaulting to 0, so every quest reading
        // it uses the same position.
        int indexed = PlayerPrefs.GetInt(StringHelper.TODAY_INDEX_CARD_VIDEO_REWARD, 0);
        return listItemReward[indexed];
    }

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

    public bool IsReceived()
    {
        return GameMannager.IsGiftReceived(id);
    }


}
