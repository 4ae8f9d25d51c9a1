/*
 * Runs a repeating countdown whose next due time is saved in PlayerPrefs under a key, so it keeps
 * running across sessions. CreateACounter makes a child GameObject and restores the saved time, or
 * starts a fresh period. Each frame, Update catches up on every elapsed period, saves the time and
 * reports how many periods passed. It then sends the time remaining to the optional display
 * callback.
 */
using System;
using UnityEngine;

public class CounterRegen : MonoBehaviour
{
    private string key;
    private TimeSpan timeSpan;
    private Action<int> onCountDone;
    private Action<TimeSpan> onShowTime;
    private DateTime nextTime;

    public static CounterRegen CreateACounter(string key, TimeSpan timeSpan, Action<int> onCountDone, Transform parent)
    {
        GameObject counterObject = new GameObject("CounterRegen" + key);
        counterObject.transform.SetParent(parent, false);
        CounterRegen counter = counterObject.AddComponent<CounterRegen>();
        counter.key = key;
        counter.timeSpan = timeSpan;
        counter.onCountDone = onCountDone;
        // The saved value is DateTime.ToBinary text. A fresh time is not saved until the first
        // period completes or ResetTimeSpan runs.
        counter.nextTime = PlayerPrefs.HasKey(key) ? DateTime.FromBinary(Int64.Parse(PlayerPrefs.GetString(key))) : DateTime.Now.Add(timeSpan);
        return counter;
    }

    public void CreateShowTime(Action<TimeSpan> onShowTime)
    {
        this.onShowTime = onShowTime;
    }

    /// <summary>
    /// Starts a full period from now and saves it at once.
    /// </summary>
    public void ResetTimeSpan()
    {
        nextTime = DateTime.Now.Add(timeSpan);
        SaveTime();
    }

    private void SaveTime()
    {
        PlayerPrefs.SetString(key, nextTime.ToBinary().ToString());
    }

    private void Update()
    {
        TimeSpan remain = nextTime - DateTime.Now;
        if (remain.TotalSeconds <= 0)
        {
            // Counts the whole periods passed, including the one just due. With a 10-minute period
            // and remain at −25 minutes, 25 / 10 gives 2, so amount is 3 and nextTime moves 30
            // minutes ahead, leaving 5 minutes. At exactly 0, amount is 1.
            int amount = 1 + (int)(-remain.Ticks / timeSpan.Ticks);
            nextTime = nextTime.AddTicks(timeSpan.Ticks * amount);
            SaveTime();
            remain = nextTime - DateTime.Now;
            if (onCountDone != null)
            {
                onCountDone(amount);
            }
        }
        if (onShowTime != null)
        {
            // Called every frame; after catching up, remain is above zero.
            onShowTime(remain);
        }
    }
}
