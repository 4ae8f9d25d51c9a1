/*
 * Asset that can be created from the editor, holding a list of coin amounts, one per level.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/TowerUpgradeBoard", fileName = "TowerUpgradeBoard.asset")]
public class TowerUpgradeCoinCost : ScriptableObject
{
    public List<int> levelCoin;
}
