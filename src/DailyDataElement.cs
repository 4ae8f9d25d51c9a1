/*
 * Defines a daily reward entry. GetSprite shows a hero card avatar for CARD rewards and a base
 * item avatar otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class DailyDataElement
{
    public TypeReward rewardType;
    public int id;
    public int amount;

    public Sprite GetSprite()
    {
        if (rewardType == TypeReward.CARD)
        {
            return DataController.Instance.GetAvatarHeroesByIDCards(id);
        }
        return DataController.Instance.GetBaseItemAvatar(id);
    }

    public void DoReward()
    {
        // Adds amount of the item id to the user whatever the reward type, cards included.
        DataController.Instance.userController.AddQuantityItem(id, amount);
    }
}
