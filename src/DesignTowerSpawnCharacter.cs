/*
 * Serializable tower entry in a level design: index, spacing, hit points and the characters it
 * spawns.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DesignTowerSpawnCharacter
{
    public int indexTower = 1;
    public float distBettwenTower = 1;
    public int HpTower;
    public List<InfoCharacterLevelCampaign> listInfoObj = new List<InfoCharacterLevelCampaign>();
}
