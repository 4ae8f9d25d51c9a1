/*
 * Serializable design for one campaign level: a duration defaulting to 180, a mode, a boss flag
 * and the character-spawning towers.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DesignLevelCampaign
{
    public int timeLongCampaign = 180;
    public TypeModeCampaign typeModeCampaign;
    public bool isCampaignBoss;
    public List<DesignTowerSpawnCharacter> listTowerSpawnCharacter = new List<DesignTowerSpawnCharacter>();
}
