/*
 * Names an item needed as an ingredient, with a quantity that defaults to 1.
 */
using System;

[Serializable]
public class ComponentItem
{
    public IdItem itemNeed;
    public int quantity = 1;
}
