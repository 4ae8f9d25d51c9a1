/*
 * Serializable campaign level with separate normal and elite rewards; GetReward returns the elite
 * one only for ELITE.
 */
using System;

[Serializable]
public class LevelCampaign
{
    public int id;
    public RewardCampaign rewardNormal;
    public RewardCampaign rewardElite;

    public RewardCampaign GetReward(LevelDifficult levelDifficult)
    {
        return levelDifficult == LevelDifficult.ELITE ? rewardElite : rewardNormal;
    }
}
