/*
 * Holds the inventory's card and item elements in lists indexed by shop position. It creates them
 * from prefabs under the hero and item panels and passes data to them by index.
 * InventoryController calls the Fill methods first and then the setters, with indexes below those
 * counts.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class InventoryView : MonoBehaviour
{
    [SerializeField]
    InventoryCardElement elementCard;
    [SerializeField]
    InventoryItemElement elementItem;
    [SerializeField] GameObject elementItemSlot;
    [SerializeField] RectTransform heroPanel;
    [SerializeField] RectTransform itemPanel;
    [SerializeField] ScrollRect scroller;
    List<InventoryCardElement> listElementCard = new List<InventoryCardElement>();
    List<InventoryItemElement> listElementItem = new List<InventoryItemElement>();
    List<GameObject> listElementItemSlot = new List<GameObject>();
    public void SetShow(InventoryShow typeShow)
    {
        switch (typeShow)
        {
            case InventoryShow.ITEM:
                itemPanel.gameObject.SetActive(true);
                heroPanel.gameObject.SetActive(false);
                // Pointing the ScrollRect at the visible panel makes it scroll that list.
                scroller.content = itemPanel;
                break;
            case InventoryShow.CHARACTER:
                itemPanel.gameObject.SetActive(false);
                heroPanel.gameObject.SetActive(true);
                scroller.content = heroPanel;
                break;
        }
    }
    public void SetUnChangableDataCard(int index, Sprite avatar)
    {
        var element = listElementCard[index];
        element.SetUnchangaleData(avatar);
    }
    public void SetChangableDataCard(int index, bool isUnlocked, Sprite border, string amount, float processPercent)
    {
        var element = listElementCard[index];
        element.SetChangaleData(isUnlocked, border, amount, processPercent);
    }

    public void SetUnChangableDataItem(int index, Sprite avatar, Sprite border)
    {
        var element = listElementItem[index];
        element.SetUnchangaleData(avatar, border);
    }

    public void SetChangableDataItem(int index, string amount, bool isHadItem)
    {
        var element = listElementItem[index];
        element.SetChangaleData(amount, isHadItem);
    }
    public void FillElementCard(int newCount)
    {
        // The pool only grows. With 3 elements and a newCount of 5, two are created; with a
        // newCount of 2, none are created and the extra elements stay.
        int quantity = newCount - listElementCard.Count;
        if (quantity <= 0)
        {
            return;
        }
        for (int i = 0; i < quantity; i++)
        {
            // Parenting with false keeps the prefab's local layout values.
            var newElement = Instantiate(elementCard);
            newElement.transform.SetParent(heroPanel, false);
            listElementCard.Add(newElement);
        }
    }

    public void FillElementItem(int newCount)
    {
        int quantity = newCount - listElementItem.Count;
        if (quantity <= 0)
        {
            return;
        }
        for (int i = 0; i < quantity; i++)
        {
            // Each item element sits inside its own slot object under itemPanel, so hiding an
            // element for a zero quantity leaves its slot active in place.
            var newSlot = Instantiate(elementItemSlot);
            newSlot.transform.SetParent(itemPanel, false);
            listElementItemSlot.Add(newSlot);
            var newElement = Instantiate(elementItem);
            newElement.transform.SetParent(newSlot.transform, false);
            listElementItem.Add(newElement);
        }
    }
}
