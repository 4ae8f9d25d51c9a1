/*
 * Fills the inventory screen from DataController's shop and user data through InventoryView. Init
 * runs from Awake: it creates one element per shop hero and per shop item and sets the parts that
 * never change, which are the avatars and the item borders. Redraw runs at that point and on each
 * later enable. It refreshes the counts of whichever list inventoryTypeShow selects and tells the
 * view which panel to show. Elements are addressed by their position in the shop lists.
 */
using UnityEngine;
using System.Collections.Generic;
public enum InventoryShow
{
    CHARACTER, ITEM
}
public class InventoryController : MonoBehaviour
{
    InventoryView inventoryViewer;
    public InventoryShow inventoryTypeShow;
    bool isInited;


    void Awake()
    {
        Init();
    }
    private void DrawListCard()
    {
        var dataController = DataController.Instance;
        List<ShopDataCharacter> listHeroesData = dataController.shopdataController.listDataHeroes;
        List<ShopDataCard> listCardData = dataController.shopdataController.listDataCards;
        bool isUnlock = false;
        int rarity;
        int numberCardNeedGet = 0;
        int idHero = 0;
        // The loop reads listCardData at the same index i as listHeroesData, pairing each hero
        // with the card at its position.
        for (int i = 0; i < listHeroesData.Count; i++)
        {
            idHero = listHeroesData[i].id;
            isUnlock = dataController.userController.IsThisHeroUnlocked(idHero);
            int currentPiece = dataController.userController.GetQuantityItem(listCardData[i].id);
            // Unlocked heroes show progress toward the requirement for their current rarity.
            // Locked heroes show progress toward unlocking, at the card's starting rarity.
            if (isUnlock)
            {
                rarity = dataController.userController.GetHeroInventory(idHero).levelRarity;
                numberCardNeedGet = dataController.shopdataController.evolutionBoard.GetRequirePiece(rarity);
            }
            else
            {
                rarity = (int)listCardData[i].theStartRarity;
                numberCardNeedGet = dataController.GetNumberCardToGetUnit(idHero);
            }
            string text = string.Format(StringHelper.PERCENT_STRING, currentPiece, numberCardNeedGet);
            var cardBoarder = dataController.GetSpriteCardRarityLevel(rarity);
            // Example: 15 pieces held against 20 needed gives a slider value of 0.75. The float
            // casts avoid integer division, which would give 0.
            inventoryViewer.SetChangableDataCard(i, isUnlock, cardBoarder, text, (float)currentPiece / (float)numberCardNeedGet);
        }
    }
    private void DrawListItem()
    {
        var dataController = DataController.Instance;
        List<ShopDataItem> listItemData = dataController.shopdataController.listDataItems;
        bool isHadItem = false;
        int quantity;
        int idItem;
        for (int i = 0; i < listItemData.Count; i++)
        {
            idItem = listItemData[i].id;
            quantity = dataController.userController.GetQuantityItem(idItem);
            // Elements with a zero quantity are hidden by InventoryItemElement.
            isHadItem = quantity > 0;
            inventoryViewer.SetChangableDataItem(i, quantity.ToString(), isHadItem);
        }
    }
    private void Init()
    {
        inventoryViewer = GetComponent<InventoryView>();
        var dataController = DataController.Instance;
        List<ShopDataCharacter> listHeroesData = dataController.shopdataController.listDataHeroes;
        inventoryViewer.FillElementCard(listHeroesData.Count);
        Sprite avatar;
        Sprite border = null;
        int idHero;
        for (int i = 0; i < listHeroesData.Count; i++)
        {
            idHero = listHeroesData[i].id;
            avatar = dataController.GetAvatarHeroesByIDHeroes(idHero);
            inventoryViewer.SetUnChangableDataCard(i, avatar);
        }
        List<ShopDataItem> listItemData = dataController.shopdataController.listDataItems;
        inventoryViewer.FillElementItem(listItemData.Count);
        for (int i = 0; i < listItemData.Count; i++)
        {
            var item = listItemData[i];
            idHero = item.id;
            avatar = dataController.GetItemAvatar(idHero);
            // idHero here holds the item's id, which feeds both the avatar lookup and the
            // equipment border lookup.
            border = dataController.GetNewBoarderItemOrCard(idHero, DataItemType.EQUIPMENT);
            inventoryViewer.SetUnChangableDataItem(i, avatar, border);
        }
        // From here on OnEnable redraws on each activation. Before Init it returns, because
        // inventoryViewer would still be unset.
        isInited = true;
        Redraw();
    }
    private void OnEnable()
    {
        if (!isInited)
        {
            return;
        }
        Redraw();
    }
    private void Redraw()
    {
        switch (inventoryTypeShow)
        {
            case InventoryShow.ITEM:
                DrawListItem();
                break;
            case InventoryShow.CHARACTER:
                DrawListCard();
                break;
        }

        inventoryViewer.SetShow(inventoryTypeShow);
    }
}
