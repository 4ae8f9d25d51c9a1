/*
 * Stores player progress in PlayerPrefs under formatted keys, with a getter and setter pair for
 * each kind of value. Each getter returns a fixed default when its key was never written. Quantity
 * writes go through SetQuantity, which then runs UpdateRelative so that some quantities refresh
 * the user data that depends on them. A separate saved date drives the once-a-day reset of
 * purchase counters and daily quests.
 */
using System;
public static class PlayerPrefManager
{
   private const string keyDay = "SaveDate";
    /// <summary>
    /// Recomputes data derived from the quantity just written; ids without a case are ignored.
    /// </summary>
    static void UpdateRelative(int userData)
    {
        var userLocal = DataController.Instance.userController;
        switch (userData)
        {
            case (int)UserData.RankPoint:
                // LevelPass becomes the RankPoint quantity plus 49, so RankPoint 1 gives LevelPass
                // 50.
                userLocal.SetQuantityItem((int)UserData.LevelPass, GetQuantity(userData)
                     +49);
                break;

            case (int)UserData.Upgrade:
                var arrUpgradeReward = DataController.Instance.shopdataController.listDataExchange[2].exchangeBoard;
                var currentUpgrade = GetQuantity(userData);
                var nextUpgradeRewardLevel = 0;

                // Finds the last index whose threshold is below the current value, stopping at the
                // first threshold that is not. Thresholds 0, 10 and 30 with a value of 15 give
                // level 1; a value at or below the first threshold gives 0.
                for (int i = 0; i < arrUpgradeReward.Length; i++)
                {
                    if (currentUpgrade <= arrUpgradeReward[i])
                    {
                        break;
                    }
                    else
                    {
                        nextUpgradeRewardLevel = i;
                    }
                }
                userLocal.SetQuantityItem((int)UserData.UpgradePassLevel, nextUpgradeRewardLevel);
                break;

            case (int)UserData.UserExp:
                var arrLevelExp = DataController.Instance.shopdataController.listDataExchange[3].exchangeBoard;

                var quantity = GetQuantity(userData);
                // The RankPoint quantity is used as the index into the exp table, so it must be
                // below the table's length.
                var currentLevel = DataController.Instance.userController.GetQuantityItem((int)UserData.RankPoint);

                // If the entry at index 2 needs 100 exp and 130 is stored, the user level rises by
                // one and 100 exp is subtracted, leaving 30.
                if (quantity < arrLevelExp[currentLevel])
                {
                    return;
                }

                userLocal.AddLevelUser(1);
                DataController.LevelUp(userLocal.LevelUser);
                userLocal.AddQuantityItem(userData, -arrLevelExp[currentLevel]);
                break;
        }
    }
    static string keyQuantity = "Quantity{0}";
    public static int GetQuantity(int id, int defaultData = 0)
    {
        return UnityEngine.PlayerPrefs.GetInt(string.Format(keyQuantity, id), defaultData);
    }

    public static void SetQuantity(int id, int value)
    {
        UnityEngine.PlayerPrefs.SetInt(string.Format(keyQuantity, id), value);
        UpdateRelative(id);
    }

    /// <summary>
    /// Read-modify-write; the new total goes through SetQuantity, so UpdateRelative runs as well.
    /// </summary>
    public static void AddQuantity(int id, int valueAdd)
    {
        int lastData = GetQuantity(id);
        lastData += valueAdd;
        SetQuantity(id, lastData);
    }

    static string keyLevelHero = "LevelHero{0}";
    /// <summary>
    /// Defaults: hero level 1, star 0 and rarity 0.
    /// </summary>
    public static int GetLevelHero(int id, int defaultLevel = 1)
    {
        return UnityEngine.PlayerPrefs.GetInt(string.Format(keyLevelHero, id), defaultLevel);
    }

    public static void SetLevelHero(int id, int value)
    {
        UnityEngine.PlayerPrefs.SetInt(string.Format(keyLevelHero, id), value);
    }

    static string keyStarHero = "StarHero{0}";
    public static int GetStarHero(int id, int defaultLevel = 0)
    {
        return UnityEngine.PlayerPrefs.GetInt(string.Format(keyStarHero, id), defaultLevel);
    }

    public static void SetStarHero(int id, int value)
    {
        UnityEngine.PlayerPrefs.SetInt(string.Format(keyStarHero, id), value);
    }

    static string keyLevelRarity = "LevelRarity{0}";
    public static int GetLevelRarity(int id, int defaultLevel = 0)
    {
        return UnityEngine.PlayerPrefs.GetInt(string.Format(keyLevelRarity, id), defaultLevel);
    }

    public static void SetLevelRarity(int id, int value)
    {
        UnityEngine.PlayerPrefs.SetInt(string.Format(keyLevelRarity, id), value);
    }

    static string keyComboList = "ComboList{0},{1},{2}";
    public static bool GetStateItem(int idHero, int indexGroup, int indexElement)
    {
        return UnityEngine.PlayerPrefs.GetInt(string.Format(keyComboList, idHero, indexGroup, indexElement), 0) == 1;
    }

    /// <summary>
    /// Marks the slot as equipped by writing 1, which GetStateItem reads as true.
    /// </summary>
    public static void EquipItem(int idHero, int indexGroup, int indexElement)
    {
        UnityEngine.PlayerPrefs.SetInt(string.Format(keyComboList, idHero, indexGroup, indexElement), 1);
    }

    static string keySkillLevel = "SkillLevel{0},{1}";
    public static int GetLevelSkill(int Id, int index)
    {
        return UnityEngine.PlayerPrefs.GetInt(string.Format(keySkillLevel, Id,index), 1);
    }

    public static void SetLevelSkill(int id, int index, int value)
    {
        UnityEngine.PlayerPrefs.SetInt(string.Format(keySkillLevel, id, index), value);
    }

    static string keyUpgrader = "TowerUpgrader{0}";
    public static int GetLevelUpgrade(int id,int levelDefaul = 1)
    {
        return UnityEngine.PlayerPrefs.GetInt(string.Format(keyUpgrader, id),levelDefaul);
    }

    public static void SetLevelUpgrade(int id, int value)
    {
        UnityEngine.PlayerPrefs.SetInt(string.Format(keyUpgrader, id), value);
    }

    static string keyGroupDeck = "GroupDeck{0}{1}";
    public static int GetIDDeck(int indexGroup, int indexElement)
    {
        // Returns -1 for a deck slot that was never set.
        return UnityEngine.PlayerPrefs.GetInt(string.Format(keyGroupDeck, indexGroup, indexElement), -1);
    }
    public static void SetIDDeck(int indexGroup, int indexElement, int idHero)
    {
        UnityEngine.PlayerPrefs.SetInt(string.Format(keyGroupDeck, indexGroup, indexElement), idHero);
    }

    /// <summary>
    /// True when no date is stored or the stored date is before today; a stored date later than
    /// today returns false.
    /// </summary>
    public static bool IsNewDay()
    {
        DateTime nowDate = DateTime.Today;
        if(!UnityEngine.PlayerPrefs.HasKey(keyDay))
        {
            return true;
        }    

        if (DateTime.FromBinary(Int64.Parse(UnityEngine.PlayerPrefs.GetString(keyDay))).Date < nowDate)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Today's date is saved last, after the counters and daily quests are reset, so later calls on
    /// the same day return early.
    /// </summary>
    public static void ResetDayConfig()
    {
        if(!IsNewDay())
        {
            return;
        }
        FunctionHelper.ShowDebug("New Day");
        var userLocal = DataController.Instance.userController;
        userLocal.SetQuantityItem((int)UserData.PurchseStaminaCount, 0);
        userLocal.SetQuantityItem((int)UserData.PurchaseCoinCount, 0);
        userLocal.SetQuantityItem((int)UserData.Chest, 0);

        DateTime now = DateTime.Today;
        GameMannager.ResetDayDailyQuest();
        UnityEngine.PlayerPrefs.SetString(keyDay, now.ToBinary().ToString());
    }

    public static bool IsFirstTimePlay()
    {
        // Only the key's presence matters; SetFirstTimeIsDone writes it.
        return !UnityEngine.PlayerPrefs.HasKey("FirstTime");
    }

    public static void SetFirstTimeIsDone()
    {
        UnityEngine.PlayerPrefs.SetInt("FirstTime", 1);
    }

    static string keyLevel = "KeyLevelData{0}";
    public static int GetStarLevel(string id)
    {
        // Returns 0 stars for a level that was never saved.
        return UnityEngine.PlayerPrefs.GetInt(string.Format(keyLevel,id), 0);
    }

    public static void SetStarLevel(string id, int starNumber)
    {
        UnityEngine.PlayerPrefs.SetInt(string.Format(keyLevel, id),starNumber);
    }
}
