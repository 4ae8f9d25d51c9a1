/*
 * Builds the chest shop view from shop data and handles open-chest events from the main menu. A
 * chest opens either when its cooldown, stored in PlayerPrefs, has expired, which restarts the
 * cooldown, or by spending one matching key. If neither applies, a popup refuses and nothing is
 * granted. Otherwise each reward is added to the user's item quantities and then shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OpenChestController : MonoBehaviour
{
    private const string KEY_COUNTER = "OpenChestCounterSave{0}";

    [SerializeField]
    private Canvas canvasGroup;

    private OpenChestView openChestView;

    private List<ChestData> listDataChest;

    private void Start()
    {
        canvasGroup.worldCamera = Camera.main;
        openChestView = GetComponent<OpenChestView>();
        listDataChest = DataController.Instance.shopdataController.listDataChest;
        for (int i = 0; i < listDataChest.Count; i++)
        {
            openChestView.CreateAChest(listDataChest[i]);
        }
        EventMainMenuManager.instance.delegateOnOpenChest += OnOpenChest;
    }

    private void OnOpenChest(int time, typeOfChest chestType)
    {
        ChestData data = listDataChest.Find(chest => chest.chestType == chestType);
        ProfileUserController user = DataController.Instance.userController;
        // Each chest keeps its cooldown end under its own key, built from idChest.
        string timeKey = string.Format(KEY_COUNTER, data.idChest);
        BaseDataUserID idKey = chestType == typeOfChest.COMMON_CHEST ? BaseDataUserID.ID_COMMON_KEY : BaseDataUserID.ID_MYSTERY_KEY;
        if (IsFreeToOpen(timeKey))
        {
            // The cooldown end is stored as DateTime.ToBinary text; with time 4, the chest becomes
            // free again four hours from now.
            PlayerPrefs.SetString(timeKey, DateTime.Now.AddHours(time).ToBinary().ToString());
        }
        else if (user.GetQuantityItem((int)idKey) > 0)
        {
            user.AddQuantityItem((int)idKey, -1);
        }
        else
        {
            PopUpManager.instance.ShowComfirm("Opp!", "This chest is not free yet and you have no key!");
            return;
        }
        for (int i = 0; i < data.listReward.Count; i++)
        {
            user.AddQuantityItem(data.listReward[i].id, data.listReward[i].quantity);
        }
        openChestView.ShowChestReward(chestType, data.listReward);
    }

    private bool IsFreeToOpen(string timeKey)
    {
        if (!PlayerPrefs.HasKey(timeKey))
        {
            return true;
        }
        // A missing key means the chest was never opened, so it is free; otherwise it is free once
        // the stored time has passed.
        return DateTime.FromBinary(Int64.Parse(PlayerPrefs.GetString(timeKey))) <= DateTime.Now;
    }
}
