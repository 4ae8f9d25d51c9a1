/*
 * Shop asset for a card, adding the rarity it starts at.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DataCard.asset", menuName = "ScriptableObject/DataShopCard")]
public class ShopDataCard : AbstractItemShop
{
    public Rarity theStartRarity;
}
