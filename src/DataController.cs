/*
 * Central persistent data hub. On startup it builds three ScriptableObject data sets from JSON
 * text resources, creates the user profile over the shop data, seeds a new player's heroes, deck
 * and currencies on first launch, and refreshes the top-bar counters. Other code reaches it
 * through the static Instance for costs, stat bonuses and sprites. Each lookup maps a hero, card
 * or item id to a list index through DataConfig's tables, then reads the loaded data. Level-up
 * rewards and popups also run through it, and PlayerPrefs flags gate the rate and special-offer
 * popups.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DataController : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance's Awake and cleared in OnDestroy; the static LevelUp and
    /// GetCoinToPowerUpTowerData read it without a null check.
    /// </summary>
    public static DataController Instance { get; private set; }

    private const string SHOP_DATA_FILE = "ShopDataController";
    private const string RESOURCE_DATA_FILE = "DataResouce";
    private const string RESOURCE_INGAME_DATA_FILE = "DataResourceInGame";
    /// <summary>
    /// PlayerPrefs key whose value 1 stops the rate popup from showing.
    /// </summary>
    private const string KEY_RATED_FIVE_STAR = "IsRatedFiveStar";
    /// <summary>
    /// PlayerPrefs key; any non-zero value stops the special offer from showing.
    /// </summary>
    private const string KEY_SPECIAL_SHOW_TODAY = "SpecialShowToday";

    public ProfileUserController userController;
    public ShopDataController shopdataController;
    public DataResouce dataResource;
    public DataResourceInGame dataResourceIngame;

    [Header("Top bar")]
    [SerializeField] private Text txtCoin;
    [SerializeField] private Text txtGem;
    [SerializeField] private Text txtStamina;
    [SerializeField] private Text txtLevel;

    [Header("Popups")]
    [SerializeField] private GameObject levelUpShowPrefab;
    [SerializeField] private GameObject ratePopUpPrefab;
    [SerializeField] private GameObject specialOfferPrefab;

    /// <summary>
    /// Popup instances created lazily from the prefabs above and reused on later calls.
    /// </summary>
    private GameObject levelUpShow;
    private GameObject ratePopUp;
    private GameObject specialOffer;

    private void Awake()
    {
        // A second copy destroys itself before loading anything, so data loading and first-time
        // setup run only in the surviving instance.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        // The shop data must be loaded before the profile is constructed from it and before
        // first-time setup reads its start lists.
        shopdataController = LoadData<ShopDataController>(SHOP_DATA_FILE);
        dataResource = LoadData<DataResouce>(RESOURCE_DATA_FILE);
        dataResourceIngame = LoadData<DataResourceInGame>(RESOURCE_INGAME_DATA_FILE);
        userController = new ProfileUserController(shopdataController);

        // Setup runs before UpdateCanvas so the counters already show the starting coin, gem and
        // stamina.
        if (PlayerPrefManager.IsFirstTimePlay())
        {
            SetUpFirstTimePlay();
        }
        UpdateCanvas();
    }

    private void OnDestroy()
    {
        // Only the live instance clears Instance; a destroyed duplicate leaves it pointing at the
        // original.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Creates a fresh instance of T and overwrites its serialized fields from a TextAsset in a
    /// Resources folder; fields missing from the JSON keep their defaults. A missing resource makes
    /// Resources.Load return null, and reading its text then throws.
    /// </summary>
    private static T LoadData<T>(string fileName) where T : ScriptableObject
    {
        TextAsset textAsset = Resources.Load<TextAsset>(fileName);
        T data = ScriptableObject.CreateInstance<T>();
        JsonUtility.FromJsonOverwrite(textAsset.text, data);
        return data;
    }

    private void SetUpFirstTimePlay()
    {
        ShopDataController shop = shopdataController;
        // Every start hero is granted at its card's start rarity, found by mapping the hero id to
        // a list index through HASH_ID_HEORES.
        for (int i = 0; i < shop.listStartHeroes.Count; i++)
        {
            int idHero = (int)shop.listStartHeroes[i];
            Rarity rarity = shop.listDataCards[DataConfig.HASH_ID_HEORES[idHero]].theStartRarity;
            userController.AddNewHero(new HeroesInventory(idHero, (int)rarity));
        }
        userController.CurrentGroup = 0;
        HeroCrew crew = userController.GetCurrentHeroDeck();
        // Fills deck group 0 slot by slot: with a six-slot crew and three start heroes, slots 0 to
        // 2 get them and slots 3 to 5 get NONE; start heroes beyond the last slot are granted but
        // not placed.
        for (int i = 0; i < crew.crew.Length; i++)
        {
            crew.crew[i] = i < shop.listStartHeroes.Count ? shop.listStartHeroes[i] : IDHeroes.NONE;
        }
        userController.SaveDataGroupCard();
        userController.AddCoin(shop.startCoin);
        userController.AddGem(shop.startGem);
        userController.AddStamina(shop.startStamina);
        GameMannager.SaveFirstDayPlay();
        PlayerPrefManager.SetFirstTimeIsDone();
        // Flushes PlayerPrefs right away instead of waiting for the application to quit, so the
        // first-time flag is stored at once.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each Text field must be assigned in the inspector; SetText dereferences it without a check.
    /// </summary>
    public void UpdateCanvas()
    {
        SetText(txtCoin, userController.coin);
        SetText(txtGem, userController.gem);
        SetText(txtStamina, userController.stamina);
        SetText(txtLevel, userController.LevelUser);
    }

    private static void SetText(Text text, int value)
    {
        text.text = value.ToString();
    }

    #region Popups
    /// <summary>
    /// Requires Instance. Rewards are granted before the popup, and the top bar refreshes last so
    /// it shows the new totals.
    /// </summary>
    public static void LevelUp(int level)
    {
        Instance.GiveLevelUpReward(level);
        Instance.ShowLevelUp(level);
        Instance.UpdateCanvas();
    }

    private void GiveLevelUpReward(int level)
    {
        List<LevelUpRewardData> listReward = shopdataController.listLevelUpReward;
        // Levels are 1-based: level 1 reads listReward[0], and any level below 1 or above the list
        // length grants nothing.
        if (level < 1 || level > listReward.Count)
        {
            return;
        }
        LevelUpRewardData data = listReward[level - 1];
        for (int i = 0; i < data.listBaseData.Count; i++)
        {
            userController.AddQuantityItem((int)data.listBaseData[i].id, data.listBaseData[i].quantity);
        }
        for (int i = 0; i < data.listIdCharacter.Count; i++)
        {
            int idHero = (int)data.listIdCharacter[i];
            // Heroes the player already owns are skipped, so this method never adds an owned hero
            // again.
            if (userController.IsThisHeroUnlocked(idHero))
            {
                continue;
            }
            Rarity rarity = shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[idHero]].theStartRarity;
            // A new hero first registers its rarity through AddNewTroopRarity, then is added to
            // the inventory at that start rarity.
            userController.AddNewTroopRarity(rarity, true);
            userController.AddNewHero(new HeroesInventory(idHero, (int)rarity));
        }
    }

    private void ShowLevelUp(int level)
    {
        if (levelUpShow == null)
        {
            // Parented to this persistent object, so the popup survives scene loads along with it.
            levelUpShow = Instantiate(levelUpShowPrefab, transform);
        }
        levelUpShow.SetActive(true);
        // SendMessage calls ShowLevelUp(level) on the popup's components; with the default options
        // Unity logs an error if none has that method.
        levelUpShow.SendMessage("ShowLevelUp", level);
    }

    public void ShowPopupRate()
    {
        // GetInt returns 0 for a missing key, so the popup keeps showing until the flag is set to
        // 1.
        if (PlayerPrefs.GetInt(KEY_RATED_FIVE_STAR) == 1)
        {
            return;
        }
        ratePopUp = ShowPopup(ratePopUp, ratePopUpPrefab);
    }

    public void ShowSpeciallOffer()
    {
        if (PlayerPrefs.GetInt(KEY_SPECIAL_SHOW_TODAY) != 0)
        {
            return;
        }
        specialOffer = ShowPopup(specialOffer, specialOfferPrefab);
    }

    /// <summary>
    /// Instantiates only when the cached popup is null, which by Unity's equality check includes a
    /// destroyed one, then activates it; callers keep the return value as their cache. These popups
    /// get no parent, so they belong to the active scene and go away with it on a single scene
    /// load.
    /// </summary>
    private static GameObject ShowPopup(GameObject popup, GameObject prefab)
    {
        if (popup == null)
        {
            popup = Instantiate(prefab);
        }
        popup.SetActive(true);
        return popup;
    }
    #endregion

    #region Ids and costs
    public int IdHeroToIdCard(int idHero)
    {
        return shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[idHero]].id;
    }

    public ShopDataCharacter GetShopDataHeroes(int idHero)
    {
        return shopdataController.listDataHeroes[DataConfig.HASH_ID_HEORES[idHero]];
    }

    /// <summary>
    /// The hero's card start rarity is the index into listCardToGetUnit.
    /// </summary>
    public int GetNumberCardToGetUnit(int idHero)
    {
        Rarity rarity = shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[idHero]].theStartRarity;
        return FromTable(shopdataController.listCardToGetUnit, (int)rarity);
    }

    /// <summary>
    /// Same clamping as FromTable, applied to a float table.
    /// </summary>
    public float GetRateBonusLevelSkill(int levelSkill)
    {
        float[] table = shopdataController.listRateBonusLevelSkill;
        return table[Mathf.Clamp(levelSkill, 0, table.Length - 1)];
    }

    public int GetFusionCost(int rarity)
    {
        return FromTable(shopdataController.listFusionCost, rarity);
    }

    public int GetBaseCoinCostToUpgradeSkill(int indexSkill)
    {
        return FromTable(shopdataController.listBaseCoinUpgradeSkill, indexSkill);
    }

    public int GetCoinToPowerUpHero(int level)
    {
        return FromTable(shopdataController.listCoinPowerUpHero, level);
    }

    /// <summary>
    /// Static, so it reads through Instance; level is clamped into levelCoin the same way FromTable
    /// clamps.
    /// </summary>
    public static int GetCoinToPowerUpTowerData(int level)
    {
        List<int> levelCoin = Instance.shopdataController.towerUpgradeCoinCost.levelCoin;
        return levelCoin[Mathf.Clamp(level, 0, levelCoin.Count - 1)];
    }

    /// <summary>
    /// Clamps the index so out-of-range values reuse the nearest end: for a 4-entry table, index 7
    /// reads entry 3 and index -2 reads entry 0. An empty table has no valid index and throws.
    /// </summary>
    private static int FromTable(int[] table, int index)
    {
        return table[Mathf.Clamp(index, 0, table.Length - 1)];
    }
    #endregion

    #region Bonus
    /// <summary>
    /// Every combo group below star counts in full, and the group at index star counts only its
    /// items flagged true in currentCombo. For star 2, groups 0 and 1 are fully added and group 2
    /// adds just its set items. At star 5 (AMOUNT_COMBO) or with a null combo state, only full
    /// groups count.
    /// </summary>
    public AttributeCharacterShow GetBonusItems(int idHero, int star, ComboSkillState currentCombo)
    {
        AttributeCharacterShow bonus = new AttributeCharacterShow();
        List<ShopdataComboItem> listCombo = GetShopDataHeroes(idHero).listComboItem;
        for (int group = 0; group < star && group < listCombo.Count; group++)
        {
            IdItem[] listItem = listCombo[group].listItem;
            for (int i = 0; i < listItem.Length; i++)
            {
                AddItemAttribute(bonus, (int)listItem[i]);
            }
        }
        // The partial group exists only while star is below AMOUNT_COMBO and the hero has a group
        // at that index.
        if (currentCombo != null && star < HeroesInventory.AMOUNT_COMBO && star < listCombo.Count)
        {
            IdItem[] listItem = listCombo[star].listItem;
            // Item slots and state flags pair by index; the shorter list limits the loop.
            for (int i = 0; i < listItem.Length && i < currentCombo.itemsState.Count; i++)
            {
                if (currentCombo.itemsState[i])
                {
                    AddItemAttribute(bonus, (int)listItem[i]);
                }
            }
        }
        return bonus;
    }

    private void AddItemAttribute(AttributeCharacterShow bonus, int idItem)
    {
        int index;
        // Item ids with no entry in HASH_ID_ITEMS add nothing.
        if (!DataConfig.HASH_ID_ITEMS.TryGetValue(idItem, out index))
        {
            return;
        }
        // listAttribute must hold at least ten values, read in the fixed order below.
        float[] attribute = shopdataController.listDataItems[index].listAttribute;
        bonus.countDownUtil += attribute[0];
        bonus.countDownSpawn += attribute[1];
        bonus.s1Dame += attribute[2];
        bonus.s1Ranger += attribute[3];
        bonus.s2Dame += attribute[4];
        bonus.s2ranger += attribute[5];
        bonus.s3dame += attribute[6];
        bonus.s3Ranger += attribute[7];
        bonus.hp += attribute[8];
        bonus.speed += attribute[9];
    }

    public AttributeCharacterShow GetBonusLevel(int idHero, int level)
    {
        // Level 1 gives no bonus, and each level above it adds rateBonusLevel. With a rate of 0.1
        // at level 5, rate is 0.4 and the hp bonus is 0.4 times the hero's health.
        float rate = shopdataController.rateBonusLevel * Mathf.Max(0, level - 1);
        return GetBonusRate(idHero, rate);
    }

    public AttributeCharacterShow GetBonusRarity(int idHero, int indexRarity)
    {
        float[] table = shopdataController.listRateBonusRarity;
        // A negative rarity gives an empty bonus; indexes past the end use the last table entry.
        if (indexRarity < 0)
        {
            return new AttributeCharacterShow();
        }
        return GetBonusRate(idHero, table[Mathf.Min(indexRarity, table.Length - 1)]);
    }

    /// <summary>
    /// Only hp and the three damage values are scaled by rate; every other field keeps its default.
    /// </summary>
    private AttributeCharacterShow GetBonusRate(int idHero, float rate)
    {
        ShopDataCharacter data = GetShopDataHeroes(idHero);
        AttributeCharacterShow bonus = new AttributeCharacterShow();
        bonus.hp = data.health * rate;
        bonus.s1Dame = data.damageAttackShort * rate;
        bonus.s2Dame = data.damageAttackLong * rate;
        bonus.s3dame = data.damageAttackSpecial * rate;
        return bonus;
    }

    public AttributeCharacterShow GetBonusActiveSkills(int idHero, int star, int[] levelSkill, bool isUnlocked)
    {
        AttributeCharacterShow bonus = new AttributeCharacterShow();
        int amountSkill = GetShopDataHeroes(idHero).listBonousActiveSkills.Length;
        // Locked heroes get star 0, and unlocked ones are capped at the number of bonus active
        // skills; for example, star 5 with 3 skills gives 3.
        bonus.star = isUnlocked ? Mathf.Min(star, amountSkill) : 0;
        // Stores the caller's array itself, not a copy, so later changes to it show in the bonus.
        bonus.levelSkill = levelSkill;
        return bonus;
    }
    #endregion

    #region Sprites
    public Sprite GetAvatarHeroesByIDHeroes(int idHero)
    {
        // NONE, which marks empty deck slots, has no avatar, so the method returns null.
        if (idHero == (int)IDHeroes.NONE)
        {
            return null;
        }
        return dataResource.listIconHeroes[DataConfig.HASH_ID_HEORES[idHero]];
    }

    public Sprite GetAvatarHeroesByIDCards(int idCard)
    {
        return dataResource.listIconHeroes[DataConfig.HASH_ID_CARDS[idCard]];
    }

    public Sprite GetItemAvatar(int idItem)
    {
        return dataResource.listIconItem[DataConfig.HASH_ID_ITEMS[idItem]];
    }

    public Sprite GetBaseItemAvatar(int idBaseData)
    {
        return dataResource.listSpriteBaseData[DataConfig.HASH_ID_BASE_DATA[idBaseData]];
    }

    public Sprite GetBoarderItemOrCard(int id, DataItemType type)
    {
        return FromList(dataResource.listBoarderRarity, GetRarity(id, type));
    }

    public Sprite GetNewBoarderItemOrCard(int id, DataItemType type)
    {
        return FromList(dataResource.listNewBoarderRarity, GetRarity(id, type));
    }

    /// <summary>
    /// EQUIPMENT uses the item's rarity; any other type is treated as a card and uses the card's
    /// start rarity, each through its own id table.
    /// </summary>
    private int GetRarity(int id, DataItemType type)
    {
        if (type == DataItemType.EQUIPMENT)
        {
            return (int)shopdataController.listDataItems[DataConfig.HASH_ID_ITEMS[id]].theRarity;
        }
        return (int)shopdataController.listDataCards[DataConfig.HASH_ID_CARDS[id]].theStartRarity;
    }

    public Sprite GetFillCardUpgradeImage(bool isAllowUpgrade)
    {
        // Index 1 when the upgrade is allowed and 0 otherwise, so the list needs two sprites.
        return dataResource.listFillCardUpgrade[isAllowUpgrade ? 1 : 0];
    }

    public Sprite GetSpriteCardRarityLevel(int rarity)
    {
        return FromList(dataResource.listCardRarity, rarity);
    }

    public Sprite GetSpriteCardRarityMiniOutterLevel(int rarity)
    {
        return FromList(dataResource.listCardRarityMiniOutter, rarity);
    }

    /// <summary>
    /// Clamps like FromTable: rarities past the last sprite reuse it, and an empty list throws.
    /// </summary>
    private static Sprite FromList(List<Sprite> list, int index)
    {
        return list[Mathf.Clamp(index, 0, list.Count - 1)];
    }
    #endregion
}
