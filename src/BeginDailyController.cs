/*
 * Runs a login reward strip on Start. It reads the stored day counter and builds one view element
 * per configured reward day. It grants that day's reward right away and saves the counter plus
 * one, so the highlighted day is the one just rewarded.
 */
using UnityEngine;
using System;

public class BeginDailyController : MonoBehaviour
{
    private BeginDailyView dailyView;
    private DailyDataElement[] listDay;
    private int dayLogin;

    [SerializeField]
    private Canvas canvas;

    private void Start()
    {
        dayLogin = GetDayLogin();       
        dailyView = GetComponent<BeginDailyView>();
        listDay = DataController.Instance.shopdataController.listBeginLogin;
        for(int i = 0; i < listDay.Length; i++)
        {
            var day = listDay[i];
            Sprite avatar = day.GetSprite();
            dailyView.InitNewDayElement(day.rewardType, i, avatar, day.amount);
        }
        OnRewardDaily(dayLogin);
        dailyView.SetStateDay(dayLogin);
        canvas.worldCamera = Camera.main;        
    }

    private void OnRewardDaily(int dayReward)
    {
        listDay[dayReward].DoReward();

        int nextDay = dayReward + 1;
        SetDayNextLogin(nextDay);
        DateTime newDay = DateTime.Today;
        // Today's date is stored as DateTime.ToBinary text. It is written here but never read in
        // this class.
        PlayerPrefs.SetString("BeginDailyLoginNewDay", newDay.ToBinary().ToString());
    }

    private int GetDayLogin()
    {
        return PlayerPrefs.GetInt("BeginDailyLoginDayLog", 0);
    }

    private void SetDayNextLogin(int nextDay)
    {
        PlayerPrefs.SetInt("BeginDailyLoginDayLog", nextDay);        
    }
}
