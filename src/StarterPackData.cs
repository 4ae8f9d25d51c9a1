/*
 * Starter pack asset: product id, gifted hero and card count, texts, coins, gem cost and the
 * number of combo sets included.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "StarterPack_1.asset", menuName = "ScriptableObject/DataStarterPack")]
public class StarterPackData : ScriptableObject
{
    public string id;
    public IDHeroes heroCardGift;
    public int amountCard;
    public string nameOfPack;
    public string description;
    public int coinAmount;
    public int gemCost = 500;
    public int starStart = 3;
}
