/*
 * Creates gem shop items under a grid parent, sets their store prices by position, hides single
 * entries and resizes the grid height to fit an item count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class InAppView : MonoBehaviour
{
    [SerializeField]
    private GemItem gemItem;
    [SerializeField]
    private RectTransform parentGemItem;
    [SerializeField]
    private GameObject WindowObject;
    private RectTransform recTran;
    private List<GemItem> listGemItem = new List<GemItem>();

    private void Awake()
    {
       Init();
    }

    private void Init()
    {
        recTran = GetComponent<RectTransform>();
    }
   
    public void InitItems(GemData gemdata)
    {
        GemItem item = Instantiate(gemItem);
        item.transform.SetParent(parentGemItem, false);
        item.Initer(gemdata);
        listGemItem.Add(item);
    }

    public void InitPrice(int index, string price)
    {
        listGemItem[index].setOnlinePrice(price);
    }

    public void RemoveElement(int index)
    {
        GemItem item = listGemItem[index];
        // The entry stays in listGemItem, so the indices of later items do not shift.
        item.DestroyButton();    
    }

    public void ReScaleGrid(int gemDataLenght)
    {
        GridLayoutGroup grid = parentGemItem.GetComponent<GridLayoutGroup>();
        // Height is the item count halved times one row (cell plus spacing), plus half a cell; for
        // cell 100, spacing 20 and 6 items: 120*6/2 + 50 = 410.
        parentGemItem.sizeDelta = new Vector2(parentGemItem.sizeDelta.x, (grid.cellSize.y + grid.spacing.y) * gemDataLenght / 2f + grid.cellSize.y / 2f);
    }

    public void SetWindownOnOff(bool isActive)
    {
        WindowObject.SetActive(isActive);
    }
}
