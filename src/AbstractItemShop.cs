/*
 * Defines the base ScriptableObject for shop items: a numeric id and an item name.
 */
using UnityEngine;

public abstract class AbstractItemShop : ScriptableObject
{
    public int id;
    public string nameItem;
}
