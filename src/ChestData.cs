/*
 * Describes a chest: its id, type, countdown in hours and reward list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ChestData
{
    public int idChest;
    public typeOfChest chestType;
    public int hoursCountDown;
    public List<ChestItemData> listReward = new List<ChestItemData>();
}
