/*
 * Shows a lobby badge while at least one daily quest is done but its reward not yet received.
 * Clicking the attached Button hides the badge.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyQuestNotification : LobbyNotification
{
    [SerializeField]
    private GameObject noticeObject;

    private void Awake()
    {
        var buttonObject = GetComponent<Button>();
        buttonObject.onClick.AddListener(OffNotice);
    }

    public override bool IsAllowNotice()
    {
        // Returns true on the first quest meeting both conditions; an empty list gives false.
        var listQuestData = DataController.Instance.shopdataController.listDailyQuestDatas;
        for (int i = 0; i < listQuestData.Length; i++)
        {
            if (!listQuestData[i].IsDoneThisQuest())
                continue;

            if (listQuestData[i].IsReceived())
                continue;

            return true;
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
