/*
 * ScriptableObject holding shop, tower, campaign, quest, shop-offer and new-player configuration
 * in one asset. Besides storing data, it answers two campaign lookups by scanning
 * listChapterCampaign. GetChapterByIdLvl finds the chapter that contains a level id.
 * GetListLevelStore walks every level's normal and elite rewards and collects, through AddIfDrop,
 * each place an item id drops.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ShopDataController.asset", menuName = "ScriptableObject/ShopDataController")]
public class ShopDataController : ScriptableObject
{
    /// <summary>
    /// Headers only group fields in the Unity inspector; they change neither serialization nor the
    /// lookups below.
    /// </summary>
    [Header("Heroes, cards, items")]
    public List<ShopDataCharacter> listDataHeroes = new List<ShopDataCharacter>();
    public List<ShopDataCard> listDataCards = new List<ShopDataCard>();
    public List<ShopDataItem> listDataItems = new List<ShopDataItem>();
    public EvolutionBoard evolutionBoard;

    [Header("Tower")]
    public ShopDataTower dataTower;
    public List<ShopTowerUpgrade> listTowerUpgrade = new List<ShopTowerUpgrade>();
    public TowerUpgradeCoinCost towerUpgradeCoinCost;
    public List<DataMagicSpellTower> listDataMagicSpell = new List<DataMagicSpellTower>();

    [Header("Campaign")]
    public List<ChapterCampaign> listChapterCampaign = new List<ChapterCampaign>();
    public List<LevelUpRewardData> listLevelUpReward = new List<LevelUpRewardData>();

    [Header("Quests and rewards")]
    public DailyQuestData[] listDailyQuestDatas;
    public List<ShopProcessQuest> listShopDailyQuest = new List<ShopProcessQuest>();
    public List<ProcessQuestDataManager> listProcessQuestDataManager = new List<ProcessQuestDataManager>();
    public DailyDataElement[] listBeginLogin;
    public List<ChestData> listDataChest = new List<ChestData>();

    [Header("Shop")]
    public List<DataExchange> listDataExchange = new List<DataExchange>();
    public List<StarterPackData> listDataStarterPack = new List<StarterPackData>();
    public SpecialOfferData[] listSpecialsData;

    [Header("New player")]
    public List<IDHeroes> listStartHeroes = new List<IDHeroes>();
    public int startCoin;
    public int startGem;
    public int startStamina;

    [Header("Bonus tables")]
    public float[] listRateBonusLevelSkill;
    public int[] listBaseCoinUpgradeSkill;
    public int[] listCoinPowerUpHero;
    public int[] listFusionCost;
    public int[] listCardToGetUnit;
    public float rateBonusLevel;
    public float[] listRateBonusRarity;

    /// <summary>
    /// Linear search in list order that returns the first chapter whose GetLvlById finds the id. It
    /// returns null when no chapter has the id or the list is empty.
    /// </summary>
    public ChapterCampaign GetChapterByIdLvl(int idLevel)
    {
        for (int i = 0; i < listChapterCampaign.Count; i++)
        {
            if (listChapterCampaign[i].GetLvlById(idLevel) != null)
            {
                return listChapterCampaign[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Index pairs are chapter position as x and level position within that chapter as y. For
    /// example, an item dropped only by chapter 1's fourth level on elite yields one entry: (1,3)
    /// ELITE. The result is empty when no level drops the item.
    /// </summary>
    public List<LevelElementData> GetListLevelStore(int idItem)
    {
        List<LevelElementData> result = new List<LevelElementData>();
        for (int x = 0; x < listChapterCampaign.Count; x++)
        {
            List<LevelCampaign> levels = listChapterCampaign[x].listLevelsCampaign;
            for (int y = 0; y < levels.Count; y++)
            {
                // Normal is checked before elite, so a level dropping the item at both
                // difficulties gives two entries, normal first.
                AddIfDrop(result, levels[y].rewardNormal, idItem, new Int2(x, y), LevelDifficult.NORMAL);
                AddIfDrop(result, levels[y].rewardElite, idItem, new Int2(x, y), LevelDifficult.ELITE);
            }
        }
        return result;
    }

    /// <summary>
    /// Adds at most one entry per reward, because the return after the first match stops the scan
    /// even if the id repeats. Null rewards are skipped, and only listItems is searched, never
    /// listCards.
    /// </summary>
    private void AddIfDrop(List<LevelElementData> result, RewardCampaign reward, int idItem, Int2 index, LevelDifficult levelDiff)
    {
        if (reward == null)
        {
            return;
        }
        for (int i = 0; i < reward.listItems.Count; i++)
        {
            if (reward.listItems[i].id == idItem)
            {
                LevelElementData levelElement = new LevelElementData();
                levelElement.indexLevel = index;
                levelElement.levelDiff = levelDiff;
                result.Add(levelElement);
                return;
            }
        }
    }
}
