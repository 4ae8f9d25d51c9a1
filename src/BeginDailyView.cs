/*
 * Holds the day elements of the login reward strip. The controller adds them one at a time in day
 * order, and SetStateDay passes the current day index to every element so each can style itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BeginDailyView : MonoBehaviour
{
    [SerializeField]
    private BeginDayElement dayElement;

    [SerializeField]
    private Transform parentDayLogin;

    private List<BeginDayElement> listDayElements = new List<BeginDayElement>();

    public void InitNewDayElement(TypeReward rewardType, int index, Sprite avatar, int amount)
    {
        BeginDayElement newDayElement = Instantiate(dayElement);
        newDayElement.SetBaseData(index, avatar, amount, rewardType);
        listDayElements.Add(newDayElement);
        // Passing false keeps the prefab's local layout under the new parent.
        newDayElement.transform.SetParent(parentDayLogin, false);
    }

    public void SetStateDay(int dayGift)
    {
        for(int i = 0; i < listDayElements.Count; i++)
        {
            listDayElements[i].SetState(dayGift);
        }
    }

    

}
