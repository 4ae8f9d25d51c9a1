/*
 * Tower upgrade shop asset that adds a multi-line description text.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TowerUpgrade.asset", menuName = "ScriptableObject/ShopTowerUpgrade")]
public class ShopTowerUpgrade : AbstractItemShop
{
    [TextArea]
    public string describe;
}
