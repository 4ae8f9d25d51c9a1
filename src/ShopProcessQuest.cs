/*
 * Asset type for process quests, adding nothing to AbstractItemShop.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Process_Quest_1.asset", menuName = "ScriptableObject/DataShopProcessQuest")]
public class ShopProcessQuest : AbstractItemShop
{
}
