/*
 * Builds the tower upgrade list and handles upgrades. Awake creates one row per shop tower entry,
 * subscribes to upgrade requests and fills the rows from the player's tower inventory; enabling
 * the object later redraws them. An upgrade checks the level cap and the coin balance, then
 * charges coins, levels the tower, counts daily and process quests and redraws only that row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TowerUpgradeController : MonoBehaviour
{
    private TowerUpgradeView towerUpgradeView;
    private List<ShopTowerUpgrade> listTowerUpgrade;
    private ProfileUserController userData;
    private bool isInited;
    private void Awake()
    {
        towerUpgradeView = GetComponent<TowerUpgradeView>();
        listTowerUpgrade = DataController.Instance.shopdataController.listTowerUpgrade;
        userData = DataController.Instance.userController;
        EventBuildUpManager.instance.delegateUpgradeTower += OnTowerUpgrade;
        var resourceData = DataController.Instance.dataResource;
        for (int i = 0; i < listTowerUpgrade.Count; i++)
        {
            // The tower id is mapped to its avatar index through DataConfig.HASH_ID_TOWER_UPGRADE.
            int index = DataConfig.HASH_ID_TOWER_UPGRADE[listTowerUpgrade[i].id];
            towerUpgradeView.AddNewElement(listTowerUpgrade[i], resourceData.listTowerUpgradeAvatar[index]);
        }
        DrawElements();
        isInited = true;
    }

    private void OnTowerUpgrade(int id)
    {
        TowerUpgradeInventory inventoryData = userData.GetTowerUpgradeInven(id);
        int currentLevel = inventoryData.level;
        int LevelUser = userData.LevelUser;
        // Upgrading is blocked only when the tower level is at least the user level and also at
        // least 10. Example: tower 7 with user 5 is allowed, tower 12 with user 15 is allowed, and
        // tower 12 with user 12 is blocked.
        if(currentLevel >= LevelUser && currentLevel >= 10)
        {
            PopUpManager.instance.ShowComfirm("Opp!", "you cant upgrade Tower level higher", null);
            return;
        }
        // The cost is the one for the next level, current level + 1.
        int coinToUpgrade = DataController.GetCoinToPowerUpTowerData(inventoryData.level + 1);
        if (userData.coin < coinToUpgrade)
        {
            PopUpManager.instance.AskForExchangeCoin();
            return;
        }
        userData.AddCoin(-coinToUpgrade);
        userData.LevelUpTowerPower(id);
        userData.AddQuantityItem((int)DailyQuestTypeId.UpgradeTower, 1);
        userData.AddQuantityItem((int)ProcessQuestTypeId.UpgradeTower, 1);
        DrawAnElement(inventoryData);
    }

    private void OnEnable()
    {
        if (!isInited)
            return;
        DrawElements();
    }

    private void DrawElements()
    {
        List<TowerUpgradeInventory> listTowerUpgradeIventory = userData.listTowerUpgrader;
        for (int i = 0; i < listTowerUpgradeIventory.Count; i++)
        {
            DrawAnElement(listTowerUpgradeIventory[i]);
        }
    }

    private void DrawAnElement(TowerUpgradeInventory inventoryData)
    {
        // Each row shows the price of its next level, the same value OnTowerUpgrade charges.
        towerUpgradeView.SetDataElement(inventoryData.id, inventoryData.level,
            DataController.GetCoinToPowerUpTowerData(inventoryData.level + 1));
    }

    
}
