/*
 * Draws the daily quest list. Rows are created in data order, and their list position stays the
 * index the controller uses. ReOrderList only changes their sibling order on screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DailQuestView : MonoBehaviour
{
    [SerializeField]
    private Button btnCompleteAllButton;

    [SerializeField]
    private DailyQuestUIElement elementUI;

    [SerializeField]
    private Transform parentQuest;

    private List<DailyQuestUIElement> listQuest = new List<DailyQuestUIElement>();

    public void AddNewQuest(int index, Sprite avatar, DailyQuestData dataQuest)
    {
        DailyQuestUIElement newQuest = Instantiate(elementUI);
        newQuest.SetData(index, avatar, dataQuest);
        newQuest.transform.SetParent(parentQuest, false);
        listQuest.Add(newQuest);
    }

    public void ReOrderList(List<int> listNewOrder)
    {
        // Entry i holds the data index to place at position i. Setting siblings from first to last
        // gives that order; for example, [2,0,1] puts row 2 on top.
        for(int i = 0; i < listNewOrder.Count; i++)
        {
            listQuest[listNewOrder[i]].transform.SetSiblingIndex(i);
        }
    }

    public void SetStateElement(int i, bool isReceived, bool isDoneQuset, string process)
    {
        listQuest[i].SetState(isReceived, isDoneQuset, process);
    }

    public void SetButtonCompleteAll(bool isDone)
    {
        btnCompleteAllButton.interactable = isDone;
    }
}
