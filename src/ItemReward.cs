/*
 * Serializable reward entry: an item id, a quantity and a percent defaulting to 100.
 */
using System;

[Serializable]
public class ItemReward
{
    public int id;
    public int quantity;
    public float percent = 100;
}
