/*
 * Static game-wide helpers: fields that carry scene and campaign choices between scenes, plus
 * PlayerPrefs-backed records for daily logins, daily quest gifts, timed daily packs, starter pack
 * purchases and process-quest progress. Dates are saved as DateTime.ToBinary values written as
 * strings and read back with Int64.Parse, so each date key must hold such a number. The remaining
 * checks scan the user's towers and heroes in DataController and return true at the first one that
 * can be upgraded, equipped, levelled or evolved.
 */
using QuasaNex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameMannager
{
    /// <summary>
    /// Target scene recorded by LoadSceneWithLoading.
    /// </summary>
    public static string nameNextScene = string.Empty;
    public static string nameSceneStart = "00 MainMenu";
    public static string nameSceneGamePlay = "01 SceneGamePlay";

    public static int currentLevelCampaignId;
    public static LevelDifficult levelDifficult;
    public static RewardCampaign currentLevelReward;
    public static bool isWillShowAnim;
    public static int saveNumberWin;
    /// <summary>
    /// Stored in PlayerPrefs as 1 or 0, and reads as false until first set.
    /// </summary>
    public static bool IsHasNewHero
    {
        get
        {
            return PlayerPrefs.GetInt("isHasNewHero", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("isHasNewHero", value ? 1 : 0);
        }
    }

    /// <summary>
    /// Loads the loading scene rather than the target; the target name is only recorded in
    /// nameNextScene.
    /// </summary>
    public static void LoadSceneWithLoading(string sceneName)
    {
        nameNextScene = sceneName;
        SceneManager.LoadScene(StringHelper.NAME_SCENE_LOADING);
    }

    /// <summary>
    /// True when the key is absent or the stored date's day-of-year differs from today's; only the
    /// day-of-year numbers are compared. This method reads the key and never writes it.
    /// </summary>
    public static bool IsNewDayLogin(string KeyNewDay)
    {
        System.DateTime now = System.DateTime.Today;

        if (!PlayerPrefs.HasKey(KeyNewDay))
        {
            return true;
        }

        if (System.DateTime.FromBinary(System.Int64.Parse(PlayerPrefs.GetString(KeyNewDay))).DayOfYear != now.DayOfYear)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stores today's midnight, so GetDayPlayFromFirstDay counts whole days from the start of the
    /// first day.
    /// </summary>
    public static void SaveFirstDayPlay()
    {
        System.DateTime now = System.DateTime.Today;
        PlayerPrefs.SetString("KeyFirstDayPlayGame", now.ToBinary().ToString());
    }

    public static int GetDayPlayFromFirstDay()
    {
        return GetDayStartActiveDailyPack("KeyFirstDayPlayGame");
    }

    public static bool IsGiftReceived(int id)
    {
        return PlayerPrefs.GetInt(string.Format("DailyQuestReceived{0}", id), 0) == 1;
    }

    public static void SetReceivedGift(int id, bool isReceived)
    {
        PlayerPrefs.SetInt(string.Format("DailyQuestReceived{0}", id), isReceived ? 1 : 0);
    }

    /// <summary>
    /// Clears the claimed flag of each daily quest and sets the quantity item of each shop daily
    /// quest to zero; PlayerPrefManager.ResetDayConfig calls it on a new day.
    /// </summary>
    public static void ResetDayDailyQuest()
    {
        DailyQuestData[] dailyQuests = DataController.Instance.shopdataController.listDailyQuestDatas;
        for (int i = 0; i < dailyQuests.Length; i++)
        {
            SetReceivedGift(dailyQuests[i].id, false);
        }

        var ShopDailys = DataController.Instance.shopdataController.listShopDailyQuest;
        ProfileUserController localUser = DataController.Instance.userController;
        for (int i = 0; i < ShopDailys.Count; i++)
        {
            localUser.SetQuantityItem(ShopDailys[i].id, 0);
        }
    }

    #region Pack
    public static int GetAmountDailyPack(string id)
    {
        string keyPack = "ActiveDailyPack{0}";

        string fullkey = string.Format(keyPack, id);
        return PlayerPrefs.GetInt(fullkey, 0);
    }

    /// <summary>
    /// Adds to the stored count; CheckValidateOfDailyPack passes -1 here to drop one expired pack.
    /// </summary>
    public static void AddNewDailyPack(string id, int amount)
    {
        string keyPack = "ActiveDailyPack{0}";

        string fullkey = string.Format(keyPack, id);

        int currentAmount = GetAmountDailyPack(id);

        currentAmount += amount;

        PlayerPrefs.SetInt(fullkey, currentAmount);
    }

    /// <summary>
    /// Returns the whole days elapsed since the stored time, or 0 if no time is stored. If the time
    /// was saved at midnight three days ago, it returns 3 at 05:00 today.
    /// </summary>
    public static int GetDayStartActiveDailyPack(string id)
    {
        if (!PlayerPrefs.HasKey(id))
        {
            return 0;
        }

        System.DateTime saveTime = System.DateTime.FromBinary(System.Int64.Parse(PlayerPrefs.GetString(id)));
        System.DateTime dateTimeNow = System.DateTime.Now;
        System.TimeSpan deltaTime = dateTimeNow - saveTime;

        return deltaTime.Days;
    }

    /// <summary>
    /// Reads the start times of pack slots 0 to amount-1 and removes one pack from the count for
    /// each slot at least dayValidate-1 days old. It then moves the surviving start times down to
    /// the lowest slots, keeping their order. With amount 3, dayValidate 7 and slot ages of 2, 6
    /// and 1 days, slot 1 expires, the count drops by one, and slots 0 and 1 receive the old times
    /// of slots 0 and 2.
    /// </summary>
    public static void CheckValidateOfDailyPack(string id, int amount, int dayValidate)
    {
        string keyDay;
        int day = 0;
        List<string> savingDays = new List<string>();
        for (int i = 0; i < amount; i++)
        {
            keyDay = string.Format("StartDailyDay{0}{1}", id, i);
            day = GetDayStartActiveDailyPack(keyDay);
            if (day >= dayValidate - 1)
            {
                FunctionHelper.ShowDebug("We remove pack" + id + " index" + i);
                AddNewDailyPack(id, -1);
            }
            else
            {
                savingDays.Add(PlayerPrefs.GetString(keyDay));
            }
        }

        // Nothing expired, so the slots stay as they are.
        if (savingDays.Count == amount)
        {
            return;
        }

        for (int i = 0; i < savingDays.Count; i++)
        {
            keyDay = string.Format("StartDailyDay{0}{1}", id, i);
            PlayerPrefs.SetString(keyDay, savingDays[i]);
        }
    }

    public static void SetRewardedDay(string id)
    {
        string keyData = string.Format("DayDailyRewarded{0}", id);
        PlayerPrefs.SetString(keyData, System.DateTime.Now.ToBinary().ToString());
    }

    /// <summary>
    /// Uses elapsed whole days, not the calendar date: if the reward was marked at 23:00, this
    /// still returns true at 08:00 the next day because only 9 hours have passed.
    /// </summary>
    public static bool IsThisDayRewarded(string id)
    {
        string keyData = string.Format("DayDailyRewarded{0}", id);

        if (!PlayerPrefs.HasKey(keyData))
        {
            return false;
        }
        System.DateTime saveTime = System.DateTime.FromBinary(System.Int64.Parse(PlayerPrefs.GetString(keyData)));
        System.DateTime dateTimeNow = System.DateTime.Now;
        System.TimeSpan deltaTime = dateTimeNow - saveTime;

        if (deltaTime.Days == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The slot index is appended straight after the id, which matches the keys read by
    /// CheckValidateOfDailyPack.
    /// </summary>
    public static void SetStartDayActiveDailyPack(string id, int index)
    {
        string keyData = string.Format("StartDailyDay{0}{1}", id, index);

        PlayerPrefs.SetString(keyData, System.DateTime.Now.ToBinary().ToString());
    }

    #endregion Pack

    /// <summary>
    /// Returns true at the first tower that is not at its level cap and whose next level the user
    /// can afford.
    /// </summary>
    public static bool IsAnyTowerAvaiToUpgrade()
    {
        int index = 0;
        TowerUpgradeInventory towerUpgrade;

        ProfileUserController userLocal = DataController.Instance.userController;
        var listTowerUpgrade = DataController.Instance.shopdataController.listTowerUpgrade;
        for (index = 0; index < listTowerUpgrade.Count; index++)
        {
            towerUpgrade = userLocal.GetTowerUpgradeInven(listTowerUpgrade[index].id);
            int nextLevelCost = DataController.GetCoinToPowerUpTowerData(towerUpgrade.level + 1);

            // A tower is skipped only when its level is at least both the user's level and 10;
            // with user level 5, a level 8 tower still goes on to the coin check.
            if (towerUpgrade.level >= userLocal.LevelUser && towerUpgrade.level >= 10)
            {
                continue;
            }
            if (userLocal.coin < nextLevelCost)
            {
                continue;
            }

            return true;
        }

        return false;
    }

    public static bool IsAnyHeroesAvaiToEquipItem()
    {
        int index = 0;

        ProfileUserController userLocal = DataController.Instance.userController;

        HeroesInventory heroesInventory;

        ComboSkillState comboSkillState;
        ShopdataComboItem shopdataCombo;
        var listHeroesInven = DataController.Instance.userController.listHeroes;
        int i = 0, hash = 0, lengthItemList = 0;

        for (index = 0; index < listHeroesInven.Count; index++)
        {
            heroesInventory = listHeroesInven[index];
            comboSkillState = heroesInventory.GetCurrentComboState();

            // Finds the hero's shop entry through its hash index, then the combo item list for the
            // hero's current star.
            hash = DataConfig.HASH_ID_HEORES[heroesInventory.id];
            shopdataCombo = DataController.Instance.shopdataController.listDataHeroes[hash].listComboItem[heroesInventory.star];

            // An unequipped slot counts when the user holds at least one of its item; slot i pairs
            // with listItem[i].
            for (i = 0; i < comboSkillState.itemsState.Count; i++)
            {
                if (comboSkillState.itemsState[i])
                {
                    continue;
                }

                int itemRequire = userLocal.GetQuantityItem((int)shopdataCombo.listItem[i]);
                if (itemRequire == 0)
                {
                    continue;
                }

                return true;
            }
        }

        return false;
    }

    public static bool IsAnyHeroesAvaiToLevelUp()
    {
        int index = 0;

        ProfileUserController userLocal = DataController.Instance.userController;

        HeroesInventory heroesInventory;
        var listHeroesInven = DataController.Instance.userController.listHeroes;
        for (index = 0; index < listHeroesInven.Count; index++)
        {
            heroesInventory = listHeroesInven[index];


            // Only levels are compared, not costs: with user level 3, a level 7 hero still returns
            // true because its level is below 10.
            if (heroesInventory.level < userLocal.LevelUser || heroesInventory.level < 10)
            {
                return true;
            }
        }

        return false;
    }

    public static bool IsAnyHeroesAvaiToElvolve()
    {
        int index = 0;

        ProfileUserController userLocal = DataController.Instance.userController;

        HeroesInventory heroesInventory;

        var listHeroesInven = DataController.Instance.userController.listHeroes;
        int rariry = 0, pieceRequire = 0, pieceHave = 0;
        for (index = 0; index < listHeroesInven.Count; index++)
        {
            heroesInventory = listHeroesInven[index];

            // Compares the card pieces the user owns for this hero with the pieces the evolution
            // board requires at the hero's current rarity level.
            pieceHave = DataController.Instance.userController.GetQuantityItem(DataController.Instance.IdHeroToIdCard(heroesInventory.id));


            rariry = heroesInventory.levelRarity;
            pieceRequire = DataController.Instance.shopdataController.evolutionBoard.GetRequirePiece(rariry);
            if (pieceHave >= pieceRequire)
            {
                return true;
            }
        }

        return false;
    }

    public static void SetBoughtStarterPack(string id)
    {
        PlayerPrefs.SetInt(string.Format("StarterPackBought{0}", id), 1);
    }

    public static bool GetBoughtStarterPack(string id)
    {
        return PlayerPrefs.GetInt(string.Format("StarterPackBought{0}", id), 0) == 1;
    }

    /// <summary>
    /// The key is built from StringHelper.PROCESS_QUEST_INDEX and the enum value; the count starts
    /// at 0 and AddNewIndexProcessQuest raises it by one.
    /// </summary>
    public static int GetCurrentIndexProcessQuest(ProcessQuestTypeId typeQuset)
    {
        return PlayerPrefs.GetInt(string.Format(StringHelper.PROCESS_QUEST_INDEX, typeQuset), 0);
    }

    public static void AddNewIndexProcessQuest(ProcessQuestTypeId typeQuset)
    {
        int indexNext = GetCurrentIndexProcessQuest(typeQuset);
        indexNext++;
        PlayerPrefs.SetInt(string.Format(StringHelper.PROCESS_QUEST_INDEX, typeQuset), indexNext);
    }
}
