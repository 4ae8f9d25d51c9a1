/*
 * Serializable reward of experience, coins, diamonds, and card and item lists; the lists start
 * empty rather than null.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class RewardCampaign
{
    public int quantityExp;
    public int quantityCoin;
    public int quantityDiamond;
    public List<ItemReward> listCards = new List<ItemReward>();
    public List<ItemReward> listItems = new List<ItemReward>();
}
