/*
 * Runs the daily quest panel. Start loads the quest assets, subscribes to the menu's complete and
 * watch-video events, creates one row per quest, and refreshes. OnEnable refreshes again, but only
 * after Start has run. Each refresh pushes received, done and progress state to every row, enables
 * complete-all when every quest is done, and re-sorts the rows. Completing a quest grants a
 * daily-quest badge point and its rewards, then marks it received. A finished video adds one unit
 * to that quest's own counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DailyQuestController : MonoBehaviour
{
    private DailyQuestData[] listQuestData;

    [SerializeField]
    private Canvas canvasGroup;

    private DailQuestView dailyQuestView;

    /// <summary>
    /// Guards OnEnable, which runs before Start on first activation, while listQuestData and the
    /// view are still unset.
    /// </summary>
    private bool isInited;

    /// <summary>
    /// Remembers which quest asked for a video, since the ad result callback carries no index.
    /// </summary>
    private int currentIndex;

    private void Start()
    {
        listQuestData = DataController.Instance.shopdataController.listDailyQuestDatas;
        EventMainMenuManager.instance.delegateCompleteDailyQuest += OnClickComplete;
        EventMainMenuManager.instance.delegateOnDailyElementClickWatchVideo += OnClickWatchVideo;

        canvasGroup.worldCamera = Camera.main;
        dailyQuestView = GetComponent<DailQuestView>();
        for(int i = 0; i < listQuestData.Length; i++)
        {
            // Icons are matched by position, so listIconDailyQuest needs at least as many entries
            // as there are quests.
            Sprite avatar = DataController.Instance.dataResource.listIconDailyQuest[i];
            dailyQuestView.AddNewQuest(i, avatar, listQuestData[i]);
        }
        SetState();
        isInited = true;
    }

    private void OnEnable()
    {
        if (!isInited)
            return;
        SetState();
    }

    private void OnClickWatchVideo(int index)
    {
        currentIndex = index;
        if (Singleton<RocketRewardAds>.Instance.IsReady())
        {
            Singleton<RocketRewardAds>.Instance.Show(OnOpen, OnReaward);
        }
        else
        {
            PopUpManager.instance.ShowComfirm("Opp!", "Video reward is not ready now!");
        }
    }

    private void OnOpen()
    {
        
    }

    private void OnReaward(ShowResult obj)
    {
        // Only a finished video grants progress; failed or skipped results change nothing.
        switch (obj)
        {
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                GetReward();
                break;
            default:
                break;
        }
    }

    private void GetReward()
    {
        DataController.Instance.userController.AddQuantityItem((int)listQuestData[currentIndex].dailyQuestType, 1);
        PopUpManager.instance.ShowComfirm("Congratulation!", "You get 1 point daily");
        SetState();
    }

    private void ReOrderList()
    {
        List<int> listNewOder = new List<int>();
        for(int i = 0; i < listQuestData.Length; i++)
        {
            listNewOder.Add(i);
        }

        // Video-boosted quests come first, then done quests before unfinished ones. Bool CompareTo
        // ranks true above false, and the swapped arguments make the order descending.
        listNewOder.Sort(this.SortByScore);

        dailyQuestView.ReOrderList(listNewOder);

    }

    private int SortByScore(int p1, int p2)
    {
        var cp1 = listQuestData[p1];
        var cp2 = listQuestData[p2];

        var check = cp2.IsWatchVideoToIncrease.CompareTo(cp1.IsWatchVideoToIncrease);
        if(check == 0)
        {
            return cp2.IsDoneThisQuest().CompareTo(cp1.IsDoneThisQuest());
        }
        return check;
    }

    private void SetState()
    {
        for(int i = 0; i < listQuestData.Length; i++)
        {
            var quest = listQuestData[i];
            bool isReceived =quest.IsReceived();
            bool isDoneQuest = quest.IsDoneThisQuest();
            string process = quest.GetProcess();
            dailyQuestView.SetStateElement(i, isReceived, isDoneQuest, process);
        }
        dailyQuestView.SetButtonCompleteAll(IsCompleteAll());
        ReOrderList();
    }

    public bool IsCompleteAll()
    {
        for(int i = 0; i < listQuestData.Length; i++)
        {
            if(!listQuestData[i].IsDoneThisQuest())
            {
                return false;
            }
        }
        return true;
    }

    private void OnClickComplete(int index)
    {
        var quest = listQuestData[index];
        ProfileUserController user = DataController.Instance.userController;
        user.AddQuantityItem((int)CardBadgeType.DailyQuest, 1);
        for(int i = 0; i < quest.baseDataGift.Count; i++)
        {
            BaseItemReward item = quest.baseDataGift[i];
            user.AddQuantityItem((int)item.id, item.quantity);
        }

        // Gives either the one item at the stored today index or every item in listItemReward.
        if(quest.IsOnlyOneRandomInList)
        {
            ItemReward gift = quest.RewardToday();
            user.AddQuantityItem(gift.id, gift.quantity);
        }
        else
        {
            for(int i = 0; i < quest.listItemReward.Count; i++)
            {
                user.AddQuantityItem(quest.listItemReward[i].id, quest.listItemReward[i].quantity);
            }
        }

        GameMannager.SetReceivedGift(quest.id, true);
        SetState();
    }
}
