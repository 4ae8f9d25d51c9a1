/*
 * One stage of a progress quest: the quantity to reach and the base item and card rewards granted
 * on claiming it.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(menuName = "ScriptableObject/ProcessQuestScriptable", fileName = "Process_Quest_1.asset")]
public class ProcessQuestData : ScriptableObject
{
    public int amountGoal;
    public List<BaseItemReward> baseDataGift = new List<BaseItemReward>();
    public List<ItemReward> listCardReward = new List<ItemReward>();
}
