using System;

[Serializable]
public class ChestData
{
    public int idChest;
    public typeOfChest chestType;
}
