/*
 * Keeps a pool of quest rows under one parent and forwards data and state to a row by its
 * position.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProcessQuestView : MonoBehaviour
{
    [SerializeField]
    private Transform parentElement;
    [SerializeField]
    private ProcessQuestElement processElement;
    private List<ProcessQuestElement> listProcessElement = new List<ProcessQuestElement>();

    public void FillElement(int newCount)
    {
        // Only grows the pool: 3 rows and newCount 5 adds 2, while a smaller count leaves existing
        // rows in place.
        int amount = newCount - listProcessElement.Count;
        if (amount <= 0) return;
        for (int i = 0; i < amount; i++)
        {
            ProcessQuestElement item = Instantiate(processElement);
            item.transform.SetParent(parentElement, false);
            listProcessElement.Add(item);
        }
    }

    public void SetUnChangableDataQuest(int index, Sprite avatar, string description, ProcessQuestData data)
    {
        listProcessElement[index].SetData(index, avatar, description, data);
    }

    public void SetStateElement(int i, bool isReceived, bool isDoneQuset, string process)
    {
        // i must be below the count last passed to FillElement.
        listProcessElement[i].SetState(isReceived, isDoneQuset, process);
    }
}
