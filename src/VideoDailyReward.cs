/*
 * Plays a rewarded video when the attached Button is clicked. Only a finished video adds one
 * ExtraHeroCard badge point and shows a popup. If no ad is ready, a not-ready message is shown
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoDailyReward : MonoBehaviour
{
    private Button btnClicker;

    private void Awake()
    {
        btnClicker = GetComponent<Button>();
        btnClicker.onClick.AddListener(ShowVideosRewardAds);
    }

    private void GetReward()
    {
        DataController.Instance.userController.AddQuantityItem((int)CardBadgeType.ExtraHeroCard, 1);
        PopUpManager.instance.ShowComfirm("Congratulations!", "You get 1 point to unlock free daily HERO. Check your progress in Daily Quest now!");
    }


    public void ShowVideosRewardAds()
    {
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
        // Failed and skipped results give nothing. Clicks are never blocked, so the user can
        // simply try again.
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
}
