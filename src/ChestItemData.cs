/*
 * Defines one chest reward entry: item type, id and quantity.
 */
using System;

[Serializable]
public class ChestItemData
{
    public DataItemType typeItem;
    public int id;
    public int quantity;
}
