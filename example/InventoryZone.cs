/*
 * Builds the inventory zone prefab with two tabs that share one set of element prefabs. Register
 * first creates the card, item and item slot prefabs. It then calls Tab once per InventoryShow
 * value, so each tab gets its own InventoryView and InventoryController but the same three
 * templates. Only the Heroes tab starts active. Each tab button registers one call that activates
 * its own tab and one that deactivates the other.
 */
using UnityEngine;
using UnityEngine.UI;

// The inventory zone of "02 BuildUp": a heroes tab and an items tab, each an InventoryController of its kind.
public static class InventoryZone
{
    public const string PATH = "Prefabs/BuildUp/Inventory";

    public static void Register()
    {
        GameObject card = Build.Prefab("Prefabs/BuildUp/InventoryCard");
        Build.Fill(card.AddComponent<InventoryCardElement>());
        GameObject item = Build.Prefab("Prefabs/BuildUp/InventoryItem");
        Build.Fill(item.AddComponent<InventoryItemElement>());
        GameObject itemSlot = Build.Prefab("Prefabs/BuildUp/InventoryItemSlot");

        GameObject zone = Build.Prefab(PATH, typeof(BackObj));
        Build.Set(zone.GetComponent<BackObj>(), "btnBack", Build.Button("BackBtn", zone.transform));
        GameObject heroes = Tab(zone, "Heroes", InventoryShow.CHARACTER, card, item, itemSlot);
        GameObject items = Tab(zone, "Items", InventoryShow.ITEM, card, item, itemSlot);
        items.SetActive(false);
        Button heroesTab = Build.Button("HeroesTab", zone.transform);
        heroesTab.onClick.AddPersistentListener(heroes, "SetActive", "true");
        heroesTab.onClick.AddPersistentListener(items, "SetActive", "false");
        Button itemsTab = Build.Button("ItemsTab", zone.transform);
        itemsTab.onClick.AddPersistentListener(items, "SetActive", "true");
        itemsTab.onClick.AddPersistentListener(heroes, "SetActive", "false");
    }

    static GameObject Tab(GameObject zone, string name, InventoryShow show, GameObject card, GameObject item, GameObject itemSlot)
    {
        GameObject tab = Build.Node(name, zone.transform);
        InventoryView view = tab.AddComponent<InventoryView>();
        // Each tab gets one controller, with inventoryTypeShow set right after AddComponent:
        // CHARACTER for Heroes, ITEM for Items.
        tab.AddComponent<InventoryController>().inventoryTypeShow = show;
        Build.Set(view, "elementCard", card.GetComponent<InventoryCardElement>());
        Build.Set(view, "elementItem", item.GetComponent<InventoryItemElement>());
        // The slot template is passed as a plain GameObject; no element component is added to it.
        Build.Set(view, "elementItemSlot", itemSlot);
        Build.Set(view, "heroPanel", Build.Node("HeroPanel", tab.transform).GetComponent<RectTransform>());
        Build.Set(view, "itemPanel", Build.Node("ItemPanel", tab.transform).GetComponent<RectTransform>());
        Build.Set(view, "scroller", tab.AddComponent<ScrollRect>());
        return tab;
    }
}
