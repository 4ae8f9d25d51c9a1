/*
 * Player profile kept in PlayerPrefs: item quantities, the hero inventory, deck groups, tower
 * upgrades and campaign stars. The constructor loads every hero and tower listed in the shop data
 * into memory. Later lookups use those caches, while each change is also written back through
 * PlayerPrefManager. Item changes refresh the canvas through DataController when one exists.
 * listHeroes is rebuilt from the dictionary and holds, in shop order, only heroes whose rarity is
 * above zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProfileUserController
{
    private const string KEY_CURRENT_GROUP = "CurrentGroupDeck";
    private const string KEY_CURRENT_SKILL = "CurrentSkillTower";

    public List<HeroesInventory> listHeroes = new List<HeroesInventory>();
    public List<TowerUpgradeInventory> listTowerUpgrader = new List<TowerUpgradeInventory>();

    private ShopDataController shopData;
    private Dictionary<int, HeroesInventory> dicHeroes = new Dictionary<int, HeroesInventory>();
    /// <summary>
    /// Deck groups are cached on first read, and later reads return the same HeroCrew object, so
    /// edits to it are kept in memory until SaveDataGroupCard writes them.
    /// </summary>
    private Dictionary<int, HeroCrew> dicCrew = new Dictionary<int, HeroCrew>();

    public ProfileUserController(ShopDataController shopData)
    {
        this.shopData = shopData;
        LoadHeroes();
        LoadTowers();
    }

    #region Base data
    public int coin { get { return GetQuantityItem((int)BaseDataUserID.ID_COIN); } }
    public int gem { get { return GetQuantityItem((int)BaseDataUserID.ID_GEM); } }
    public int stamina { get { return GetQuantityItem((int)BaseDataUserID.ID_STAMINA); } }
    public int commonKey { get { return GetQuantityItem((int)BaseDataUserID.ID_COMMON_KEY); } }
    public int mysteryKey { get { return GetQuantityItem((int)BaseDataUserID.ID_MYSTERY_KEY); } }
    /// <summary>
    /// A rank point of 0 reads as user level 1.
    /// </summary>
    public int LevelUser { get { return GetQuantityItem((int)UserData.RankPoint) + 1; } }

    public int GetQuantityItem(int id)
    {
        return PlayerPrefManager.GetQuantity(id);
    }

    public void SetQuantityItem(int id, int value)
    {
        PlayerPrefManager.SetQuantity(id, value);
        // Every set or add triggers a canvas refresh, so changing several items refreshes once per
        // change.
        RefreshCanvas();
    }

    public void AddQuantityItem(int id, int value)
    {
        // Spending passes a negative value, as the chest, evolve, equip and upgrade paths do.
        PlayerPrefManager.AddQuantity(id, value);
        RefreshCanvas();
    }

    public void AddCoin(int value)
    {
        AddQuantityItem((int)BaseDataUserID.ID_COIN, value);
    }

    public void AddGem(int value)
    {
        AddQuantityItem((int)BaseDataUserID.ID_GEM, value);
    }

    public void AddStamina(int value)
    {
        AddQuantityItem((int)BaseDataUserID.ID_STAMINA, value);
    }

    public void AddExp(int value)
    {
        AddQuantityItem((int)UserData.UserExp, value);
    }

    public void AddLevelUser(int value)
    {
        AddQuantityItem((int)UserData.RankPoint, value);
    }

    public bool IsEnoughCoin(int value)
    {
        return coin >= value;
    }

    private void RefreshCanvas()
    {
        // The refresh is skipped when no DataController instance exists.
        if (DataController.Instance != null)
        {
            DataController.Instance.UpdateCanvas();
        }
    }
    #endregion

    #region Heroes
    private void LoadHeroes()
    {
        for (int i = 0; i < shopData.listDataHeroes.Count; i++)
        {
            int id = shopData.listDataHeroes[i].id;
            // Rarity is read first because the HeroesInventory constructor takes it. Level, star,
            // skill levels and combo item states are then overwritten with saved values.
            HeroesInventory hero = new HeroesInventory(id, PlayerPrefManager.GetLevelRarity(id));
            hero.level = PlayerPrefManager.GetLevelHero(id);
            hero.star = PlayerPrefManager.GetStarHero(id);
            // The skill array length and the combo lists come from HeroesInventory, and each saved
            // entry is read by its indices.
            for (int s = 0; s < hero.levelSkill.Length; s++)
            {
                hero.levelSkill[s] = PlayerPrefManager.GetLevelSkill(id, s);
            }
            for (int g = 0; g < hero.listComboSkillState.Count; g++)
            {
                List<bool> itemsState = hero.listComboSkillState[g].itemsState;
                for (int e = 0; e < itemsState.Count; e++)
                {
                    itemsState[e] = PlayerPrefManager.GetStateItem(id, g, e);
                }
            }
            // Every shop hero gets an entry, locked or not, so GetHeroInventory and
            // IsThisHeroUnlocked work for any listed id.
            dicHeroes[id] = hero;
        }
        RebuildListHeroes();
    }

    private void RebuildListHeroes()
    {
        listHeroes.Clear();
        for (int i = 0; i < shopData.listDataHeroes.Count; i++)
        {
            HeroesInventory hero = dicHeroes[shopData.listDataHeroes[i].id];
            // Rarity zero counts as locked: such heroes stay in the dictionary but are left out of
            // listHeroes.
            if (hero.levelRarity > 0)
            {
                listHeroes.Add(hero);
            }
        }
    }

    public HeroesInventory GetHeroInventory(int idHero)
    {
        return dicHeroes[idHero];
    }

    public bool IsThisHeroUnlocked(int idHero)
    {
        HeroesInventory hero;
        return dicHeroes.TryGetValue(idHero, out hero) && hero.levelRarity > 0;
    }

    public void AddNewTroopRarity(Rarity rarity, bool isNewHero)
    {
        // Only sets the global new-hero flag when isNewHero is true.
        if (isNewHero)
        {
            GameMannager.IsHasNewHero = true;
        }
    }

    public void AddNewHero(HeroesInventory hero)
    {
        // Replaces the cached hero, saves its rarity, level, star and skill levels, then rebuilds
        // listHeroes so a newly unlocked hero appears.
        dicHeroes[hero.id] = hero;
        PlayerPrefManager.SetLevelRarity(hero.id, hero.levelRarity);
        PlayerPrefManager.SetLevelHero(hero.id, hero.level);
        PlayerPrefManager.SetStarHero(hero.id, hero.star);
        for (int s = 0; s < hero.levelSkill.Length; s++)
        {
            PlayerPrefManager.SetLevelSkill(hero.id, s, hero.levelSkill[s]);
        }
        RebuildListHeroes();
    }

    public void PowerUpCharacter(int idHero, int toLevel, int cost)
    {
        HeroesInventory hero = GetHeroInventory(idHero);
        AddCoin(-cost);
        hero.level = toLevel;
        PlayerPrefManager.SetLevelHero(idHero, toLevel);
    }

    public void EvolveCharacter(int idHero, int pieces)
    {
        HeroesInventory hero = GetHeroInventory(idHero);
        // Pieces are taken from the hero's card item, whose id comes from IdHeroToIdCard, and each
        // evolve adds one rarity level.
        AddQuantityItem(DataController.Instance.IdHeroToIdCard(idHero), -pieces);
        hero.levelRarity++;
        PlayerPrefManager.SetLevelRarity(idHero, hero.levelRarity);
    }

    public void EquipItem(int idHero, Int2 indexItem, int idItem)
    {
        HeroesInventory hero = GetHeroInventory(idHero);
        // indexItem.x picks the combo group and indexItem.y the item slot within it.
        List<bool> itemsState = hero.listComboSkillState[indexItem.x].itemsState;
        // A slot that is already equipped, or an item with no stock, leaves everything unchanged;
        // otherwise one item is consumed and the slot is saved as equipped.
        if (itemsState[indexItem.y] || GetQuantityItem(idItem) <= 0)
        {
            return;
        }
        AddQuantityItem(idItem, -1);
        itemsState[indexItem.y] = true;
        PlayerPrefManager.EquipItem(idHero, indexItem.x, indexItem.y);
    }

    public void AddStar(int idHero)
    {
        HeroesInventory hero = GetHeroInventory(idHero);
        // A star is added only while star is below AMOUNT_COMBO and the current combo state
        // reports full.
        if (hero.star >= HeroesInventory.AMOUNT_COMBO || !hero.GetCurrentComboState().IsFull())
        {
            return;
        }
        hero.star++;
        PlayerPrefManager.SetStarHero(idHero, hero.star);
    }

    public ComboSkillState GetHeroCurrentCombo(int idHero)
    {
        return GetHeroInventory(idHero).GetCurrentComboState();
    }

    public int[] GetListLevelSkill(int idHero)
    {
        return GetHeroInventory(idHero).levelSkill;
    }

    public void UpgradeSkillLevelHero(int idHero, int indexSkill)
    {
        HeroesInventory hero = GetHeroInventory(idHero);
        // Cost scales with the current skill level: at level 3 with a base cost of 100, the
        // upgrade costs 300 coins.
        int cost = hero.levelSkill[indexSkill] * DataController.Instance.GetBaseCoinCostToUpgradeSkill(indexSkill);
        AddCoin(-cost);
        hero.levelSkill[indexSkill]++;
        PlayerPrefManager.SetLevelSkill(idHero, indexSkill, hero.levelSkill[indexSkill]);
    }
    #endregion

    #region Deck
    public int CurrentGroup
    {
        // The group index defaults to 0 when nothing is saved.
        get { return PlayerPrefs.GetInt(KEY_CURRENT_GROUP, 0); }
        set { PlayerPrefs.SetInt(KEY_CURRENT_GROUP, value); }
    }

    public int CurrentSkill
    {
        get { return PlayerPrefs.GetInt(KEY_CURRENT_SKILL, 0); }
        set { PlayerPrefs.SetInt(KEY_CURRENT_SKILL, value); }
    }

    public HeroCrew GetCurrentHeroDeck()
    {
        // The group is read once, so the cache key and the saved slots refer to the same group.
        int group = CurrentGroup;
        HeroCrew heroCrew;
        if (dicCrew.TryGetValue(group, out heroCrew))
        {
            return heroCrew;
        }
        heroCrew = new HeroCrew();
        for (int i = 0; i < heroCrew.crew.Length; i++)
        {
            // Saved slot ids are cast straight to IDHeroes.
            heroCrew.crew[i] = (IDHeroes)PlayerPrefManager.GetIDDeck(group, i);
        }
        dicCrew[group] = heroCrew;
        return heroCrew;
    }

    public void SaveDataGroupCard()
    {
        int group = CurrentGroup;
        // Writes the cached crew of the current group, so changes made to the object returned by
        // GetCurrentHeroDeck are saved.
        HeroCrew heroCrew = GetCurrentHeroDeck();
        for (int i = 0; i < heroCrew.crew.Length; i++)
        {
            PlayerPrefManager.SetIDDeck(group, i, (int)heroCrew.crew[i]);
        }
    }
    #endregion

    #region Tower
    private void LoadTowers()
    {
        TowerUpgradeInventory[] towers = new TowerUpgradeInventory[shopData.listTowerUpgrade.Count];
        for (int i = 0; i < shopData.listTowerUpgrade.Count; i++)
        {
            int id = shopData.listTowerUpgrade[i].id;
            // Towers are placed by their HASH_ID_TOWER_UPGRADE index rather than shop order, so
            // GetTowerUpgradeInven can index listTowerUpgrader directly.
            towers[DataConfig.HASH_ID_TOWER_UPGRADE[id]] = new TowerUpgradeInventory(id, PlayerPrefManager.GetLevelUpgrade(id));
        }
        listTowerUpgrader.AddRange(towers);
    }

    public TowerUpgradeInventory GetTowerUpgradeInven(int id)
    {
        return listTowerUpgrader[DataConfig.HASH_ID_TOWER_UPGRADE[id]];
    }

    public void LevelUpTowerPower(int id)
    {
        TowerUpgradeInventory tower = GetTowerUpgradeInven(id);
        // The level is raised in memory and saved in the same step.
        tower.level++;
        PlayerPrefManager.SetLevelUpgrade(id, tower.level);
    }
    #endregion

    #region Campaign
    public int GetStarLevel(string keyLevel)
    {
        // Stars are stored per level key string through PlayerPrefManager, with no in-memory
        // cache.
        return PlayerPrefManager.GetStarLevel(keyLevel);
    }

    public void SetStarLevel(string keyLevel, int star)
    {
        PlayerPrefManager.SetStarLevel(keyLevel, star);
    }
    #endregion
}
