/*
 * Editor-created asset holding the sprite, skeleton and animation lists the game draws from.
 * Entries are looked up by position, so each list's order must match the indexes callers compute,
 * such as DataController's hero, card, item and rarity indexes.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

[CreateAssetMenu(fileName = "DataResouce.asset", menuName = "ScriptableObject/DataResouce")]
public class DataResouce : ScriptableObject
{
    [Header("Heroes")]
    public List<Sprite> listIconHeroes = new List<Sprite>();
    public List<SkeletonDataAsset> listDataSkeletonHero = new List<SkeletonDataAsset>();
    public List<DataAniCharacter> listAniCharacter = new List<DataAniCharacter>();
    public List<Sprite> listIconRace = new List<Sprite>();
    public List<Sprite> listRoleSprite = new List<Sprite>();

    [Header("Rarity")]
    public List<Sprite> listOldOutterRarity = new List<Sprite>();
    public List<Sprite> listCardRarity = new List<Sprite>();
    public List<Sprite> listCardRarityMiniOutter = new List<Sprite>();
    public List<Sprite> listBoarderRarity = new List<Sprite>();
    public List<Sprite> listNewBoarderRarity = new List<Sprite>();
    public List<Sprite> listFillCardUpgrade = new List<Sprite>();

    [Header("Items and base data")]
    public List<Sprite> listIconItem = new List<Sprite>();
    public List<Sprite> listSpriteBaseData = new List<Sprite>();
    public List<Sprite> listIconGem = new List<Sprite>();
    public List<Sprite> listImageChest = new List<Sprite>();

    [Header("Quests, towers, numbers")]
    public List<Sprite> listIconDailyQuest = new List<Sprite>();
    public List<Sprite> listIconProcessQuest = new List<Sprite>();
    public List<Sprite> listTowerUpgradeAvatar = new List<Sprite>();
    public List<Sprite> listSpriteSkillTower = new List<Sprite>();
    public List<Sprite> listNumber = new List<Sprite>();

    /// <summary>
    /// No bounds check: the digit must be a valid index into listNumber.
    /// </summary>
    public Sprite GetNumber(int digit)
    {
        return listNumber[digit];
    }

    /// <summary>
    /// race is used directly as the index into listIconRace and is not checked.
    /// </summary>
    public Sprite GetRaceHero(int race)
    {
        return listIconRace[race];
    }
}
