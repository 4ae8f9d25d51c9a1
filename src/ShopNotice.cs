/*
 * Shows a lobby badge when the market refresh time has passed or none is saved. The time is stored
 * as DateTime.ToBinary text under MarketNextTimeSave. A ButtonObject click hides the badge, if
 * that component is present.
 */
using UnityEngine;
using System;

public class ShopNotice : LobbyNotification
{
    [SerializeField]
    private GameObject objectNotice;

    private void Awake()
    {
        var buttonObject = GetComponent<ButtonObject>();
        if(buttonObject != null)
        {
            buttonObject.delegateOnButtonClick += OffNoti;
        }
    }

    public override bool IsAllowNotice()
    {       
        if(!PlayerPrefs.HasKey("MarketNextTimeSave"))
        {
            return true;
        }

        var timeKey = PlayerPrefs.GetString("MarketNextTimeSave");
        DateTime nextTime = DateTime.FromBinary(Int64.Parse(timeKey));
        // Zero or negative remaining seconds means the refresh time has arrived.
        if((nextTime - DateTime.Now).TotalSeconds <= 0)
        {
            return true;
        }
        return false;
    }

    public override void ShowNotification()
    {
        objectNotice.SetActive(true);
    }

    private void OffNoti()
    {
        objectNotice.SetActive(false);
    }
}
