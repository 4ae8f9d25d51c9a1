/*
 * Drives a lobby button that plays a rewarded video once per 15-minute cooldown. A CounterRegen
 * stored under KEY_VIDEO_LOBBY reports the remaining time to ShowTimeCD. When the time runs out,
 * OnCountDone sets isDone and deletes the key. isDone gates clicks: a click clears it, and an
 * unavailable or skipped ad restores it. A finished view grants gems or coins and restarts the
 * cooldown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LobbyVideoRewardButton: MonoBehaviour
{
    const string KEY_VIDEO_LOBBY = "LobbyVideoKey";

    private bool isDone;

    private CounterRegen counterRegen;

    [SerializeField]
    private Text txtShowTime;

    private Button btnClicker;

    private TimeSpan timeSpan = new TimeSpan(0, 15, 0);

    private void Awake()
    {
        btnClicker = GetComponent<Button>();
        btnClicker.onClick.AddListener(OnClickVideoReward);
        counterRegen = CounterRegen.CreateACounter(KEY_VIDEO_LOBBY, timeSpan, OnCountDone, transform);
        counterRegen.CreateShowTime(ShowTimeCD);
        // No saved key means no cooldown is pending, so the button starts available.
        if(!PlayerPrefs.HasKey(KEY_VIDEO_LOBBY))
        {
            isDone = true;
        }
    }

    private void ShowTimeCD(TimeSpan span)
    {
        // A negative span or an available reward shows Free instead of a countdown.
        if(span.TotalSeconds < 0 || isDone)
        {
            txtShowTime.text = "Free";
            return;
        }
        txtShowTime.text = string.Format("{0:00}:{1:00}:{2:00} Until Free", span.Hours, span.Minutes, span.Seconds);
    }

    private void OnCountDone(int amount)
    {
        isDone = true;
        PlayerPrefs.DeleteKey(KEY_VIDEO_LOBBY);
    }

    private void OnClickVideoReward()
    {
        if (!isDone)
            return;
        // Cleared before the ad, so further clicks return early until isDone is set again.
        isDone = false;
        ShowVideosRewardAds();
    }

    private void GetReward()
    {
        FunctionHelper.ShowDebug("Hi there, here your shit!");
        // Int Range excludes 3, giving 0, 1 or 2. Only 1 gives gems, so gems come one time in
        // three and coins otherwise.
        int randomValue = UnityEngine.Random.Range(0, 3);
        if(randomValue == 1)
        {
            DataController.Instance.userController.AddGem(30);
            PopUpManager.instance.ShowComfirm("Reward", "Get 30 Gems");
        }
        else
        {
            DataController.Instance.userController.AddCoin(7500);
            PopUpManager.instance.ShowComfirm("Reward", "Get 7500 Coins");
        }
        counterRegen.ResetTimeSpan();
        Debug.Log("Is it still running");
    }


    public void ShowVideosRewardAds()
    {
        if (Singleton<RocketRewardAds>.Instance.IsReady())
        {
            Singleton<RocketRewardAds>.Instance.Show(OnOpen, OnReaward);
        }
        else
        {
            isDone = true;
            PopUpManager.instance.ShowComfirm("Opp!", "Video reward is not ready now!");
        }
    }

    private void OnOpen()
    {
        
    }

    private void OnReaward(ShowResult obj)
    {
        switch (obj)
        {
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
                isDone = true;
                break;
            case ShowResult.Finished:
                GetReward();
                break;
            default:
                break;
        }
    }

}
