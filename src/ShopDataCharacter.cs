/*
 * Shop asset holding a hero's combat stats: role and race codes, movement type, spawn count
 * (default one), health, speed and mana cost. It also holds spawn and special-skill cooldowns, and
 * detection ranges and damage for short, long and special attacks. The rest are per-skill delays,
 * bonus active skills and combo item sets.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DataCharacter.asset", menuName = "ScriptableObject/DataShopCharacter")]
public class ShopDataCharacter : AbstractItemShop
{
    public int roleHero;
    public int raceHero;
    public string canAttackTypeCharacter;
    public TypeMoveCharacter typeMoveCharacter;
    public bool isResistance;
    public int spawnNumber = 1;

    public float health;
    public float moveSpeed;
    public int manaCost;
    public float timeCountDownSpawn;
    public float timeCountDownSkillSpecial;

    public float rangeDetectAttackShort;
    public float rangeDetectAttackLong;
    public float rangeDetectAttackSpecial;

    public float damageAttackShort;
    public float damageAttackLong;
    public float damageAttackSpecial;

    public float delaySpeedS1;
    public float delaySpeedS2;
    public float delaySpeedS3;

    public ParameterActiveSkill[] listBonousActiveSkills;
    public List<ShopdataComboItem> listComboItem = new List<ShopdataComboItem>();
}
