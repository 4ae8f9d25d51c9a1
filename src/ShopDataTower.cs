/*
 * Shop tower asset with designer defaults for hit points, mana gain, mana at levels 0 and 10, hero
 * and reset cooldowns, gate attack values and coin gain.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "DataTower.asset", menuName = "ScriptableObject/DataShopTower")]
public class ShopDataTower : AbstractItemShop
{
    public float hp = 11800;
    public int increaseManaWithSecond = 6;
    public int startManaLevel0 = 100;
    public int endManaLevel10 = 600;
    public float heroCoolDown = 1f;
    public int gateAttackCD = 840;
    public int gateAttackDmg = 840;
    public float resetHeroCD = 99f;
    public float resetSkill3CD = 20f;
    public float coinGain = 1f;
}
