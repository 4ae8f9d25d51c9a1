/*
 * Item detail popup. OpenView shows the panel, fills it through LoadDataItem and starts a path of
 * item ids with the opened item at index 0. AddNewFocusItem appends to that path,
 * ClearTreeAfterIndex trims and redraws it, and DoFusionTree steps focus back one entry.
 * LoadDataItem shows owned quantity, each fusion component with have and need counts, fusion cost,
 * and the campaign levels passed in. Row elements are pooled: GetElement reuses or instantiates
 * them, and HideAfter hides the surplus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillPopUp : MonoBehaviour
{
    [SerializeField] private GameObject panel;
    [SerializeField] private Image imgIcon;
    [SerializeField] private Text txtName;
    [SerializeField] private Text txtAttribute;
    [SerializeField] private Text txtQuantity;
    [SerializeField] private Text txtFusionCost;
    [SerializeField] private Button btnEquip;
    [SerializeField] private Button btnFusion;
    [SerializeField] private Button btnClose;
    [SerializeField] private ItemFusionElement fusionElement;
    [SerializeField] private Transform fusionParent;
    [SerializeField] private ItemTreeElement treeElement;
    [SerializeField] private Transform treeParent;
    [SerializeField] private LevelAccquireElement levelElement;
    [SerializeField] private Transform levelParent;

    private List<ItemFusionElement> listFusion = new List<ItemFusionElement>();
    private List<ItemTreeElement> listTree = new List<ItemTreeElement>();
    private List<int> listTreeItem = new List<int>();
    private List<LevelAccquireElement> listLevel = new List<LevelAccquireElement>();
    private ShopDataItem currentItem;
    private bool isAllowEquip;

    private void Awake()
    {
        btnEquip.onClick.AddListener(OnClickEquip);
        btnFusion.onClick.AddListener(() => EventBuildUpManager.instance.OnClickDoFusion(currentItem));
        btnClose.onClick.AddListener(() => panel.SetActive(false));
    }

    public void OpenView(bool isAllowEquip, Sprite icon, ShopDataItem data, List<LevelElementData> listLevelData)
    {
        this.isAllowEquip = isAllowEquip;
        // Clearing first makes the opened item index 0, the only focus where the equip button can
        // appear.
        listTreeItem.Clear();
        panel.SetActive(true);
        LoadDataItem(data, listLevelData);
        imgIcon.sprite = icon;
        AddNewFocusItem(data.id, DataController.Instance.GetBoarderItemOrCard(data.id, DataItemType.EQUIPMENT));
    }

    public void LoadDataItem(ShopDataItem data, List<LevelElementData> listLevelData)
    {
        DataController dataController = DataController.Instance;
        currentItem = data;
        int quantity = dataController.userController.GetQuantityItem(data.id);
        imgIcon.sprite = dataController.GetItemAvatar(data.id);
        txtName.text = data.nameItem;
        txtAttribute.text = data.GetStringIndexAttribute;
        txtQuantity.text = "x" + quantity;
        // Equip needs at least one owned copy.
        btnEquip.interactable = quantity > 0;
        // isEnough starts true and is ANDed per component, so an item with no components counts as
        // enough. Owning 3 of a needed 5 turns it false.
        bool isEnough = true;
        for (int i = 0; i < data.listComponents.Length; i++)
        {
            int idNeed = (int)data.listComponents[i].itemNeed;
            int have = dataController.userController.GetQuantityItem(idNeed);
            isEnough &= have >= data.listComponents[i].quantity;
            GetElement(listFusion, fusionElement, fusionParent, i).SetData(idNeed, dataController.GetItemAvatar(idNeed),
                dataController.GetBoarderItemOrCard(idNeed, DataItemType.EQUIPMENT), string.Format(StringHelper.PERCENT_STRING, have, data.listComponents[i].quantity));
        }
        // Surplus elements from an earlier, longer load are hidden rather than destroyed, staying
        // in the list for later calls.
        HideAfter(listFusion, data.listComponents.Length);
        btnFusion.gameObject.SetActive(data.isHasItemFusion());
        btnFusion.interactable = isEnough;
        // The cost text is blank for items that have no fusion.
        txtFusionCost.text = data.isHasItemFusion() ? data.getFusionCost.ToString() : string.Empty;
        for (int i = 0; i < listLevelData.Count; i++)
        {
            GetElement(listLevel, levelElement, levelParent, i).SetData(listLevelData[i]);
        }
        HideAfter(listLevel, listLevelData.Count);
    }

    public void AddNewFocusItem(int itemId, Sprite border)
    {
        listTreeItem.Add(itemId);
        ClearTreeAfterIndex(listTreeItem.Count - 1);
    }

    public void ClearTreeAfterIndex(int index)
    {
        // Drops everything after index. With 4 ids and index 1, it removes 2 starting at position
        // 2, leaving 2. AddNewFocusItem passes the last index, so nothing is removed there.
        listTreeItem.RemoveRange(index + 1, listTreeItem.Count - index - 1);
        for (int i = 0; i < listTreeItem.Count; i++)
        {
            ItemTreeElement element = GetElement(listTree, treeElement, treeParent, i);
            element.index = i;
            element.SetData(listTreeItem[i], DataController.Instance.GetItemAvatar(listTreeItem[i]),
                DataController.Instance.GetBoarderItemOrCard(listTreeItem[i], DataItemType.EQUIPMENT), i == index);
        }
        HideAfter(listTree, listTreeItem.Count);
        // Equip shows only when equipping was allowed at open and focus is back on the root item.
        btnEquip.gameObject.SetActive(isAllowEquip && index == 0);
    }

    public void DoFusionTree()
    {
        // Focus moves to the second-to-last path entry, or to the root when the path has one
        // entry. A path of A, B, C reloads B and trims C. The path must be non-empty, which
        // OpenView ensures.
        int index = Mathf.Max(listTreeItem.Count - 2, 0);
        int itemId = listTreeItem[index];
        ShopDataController shopData = DataController.Instance.shopdataController;
        // DataConfig.HASH_ID_ITEMS turns the item id into a position in listDataItems.
        LoadDataItem(shopData.listDataItems[DataConfig.HASH_ID_ITEMS[itemId]], shopData.GetListLevelStore(itemId));
        ClearTreeAfterIndex(index);
    }

    private void OnClickEquip()
    {
        panel.SetActive(false);
        EventBuildUpManager.instance.OnClickEquipButton();
    }

    private static T GetElement<T>(List<T> list, T prefab, Transform parent, int index) where T : Component
    {
        // Indices must be requested in ascending order from 0, since one call adds at most one
        // element.
        if (index >= list.Count)
        {
            T element = Instantiate(prefab);
            // Passing false keeps the prefab's local position, rotation and scale under the new
            // parent.
            element.transform.SetParent(parent, false);
            list.Add(element);
        }
        return list[index];
    }

    private static void HideAfter<T>(List<T> list, int count) where T : Component
    {
        for (int i = count; i < list.Count; i++)
        {
            list[i].gameObject.SetActive(false);
        }
    }
}
