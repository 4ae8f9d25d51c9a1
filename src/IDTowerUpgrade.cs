/// <summary>
/// Identifiers for six tower upgrades, numbered consecutively from 500 to 505.
/// </summary>
public enum IDTowerUpgrade
{
    AttackDamageSpotUpgrade = 500,
    ManaIncreaseSpeedSpotUpgrade = 501,
    TowerHpSpotUpgrade = 502,
    GateAttackSpotUpgrade = 503,
    HeroCoolDownSpotUpgrade = 504,
    GoldIncreaseSpeedSpotUpgrade = 505
}
