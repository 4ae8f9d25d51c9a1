/*
 * Shows a lobby badge when any chest can be opened. That holds if the user has a common or mystery
 * key, or if a chest has no saved timer or its saved time has passed. A ButtonObject click hides
 * the badge.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class OpenChestNotice : LobbyNotification
{
    [SerializeField]
    private GameObject noticeObject;

    private void Awake()
    {
        GetComponent<ButtonObject>().delegateOnButtonClick += OffNotice;
    }

    public override bool IsAllowNotice()
    {
        ProfileUserController user = DataController.Instance.userController;
        if (user.commonKey > 0)
            return true;
        if (user.mysteryKey > 0)
            return true;

        List<ChestData> listData = DataController.Instance.shopdataController.listDataChest;
        for (int i = 0; i < listData.Count; i++)
        {
            ChestData data = listData[i];
            // Each chest keeps its next-open time under its own key, as DateTime.ToBinary text
            // parsed back with Int64.Parse. A chest with no saved time counts as ready.
            String timeKey = string.Format("OpenChestCounterSave{0}", data.idChest);
            if (!PlayerPrefs.HasKey(timeKey))
            {
                return true;
            }
            TimeSpan time = DateTime.FromBinary(Int64.Parse(PlayerPrefs.GetString(timeKey))) - DateTime.Now;
            if (time.TotalSeconds <= 0)
            {
                return true;
            }
        }
        return false;
    }

    public override void ShowNotification()
    {
        base.ShowNotification();
        noticeObject.SetActive(true);
    }

    private void OffNotice()
    {
        noticeObject.SetActive(false);
    }
}
