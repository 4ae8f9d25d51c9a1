/*
 * Defines a serializable reward entry: a BaseDataUserID and a quantity.
 */
using System;

[Serializable]
public class BaseItemReward
{
    public BaseDataUserID id;
    public int quantity;
}
