/*
 * Tests the lobby's startup work against PlayerPrefs, which each test wipes first. Every test
 * starts the program, lets it run for a set time and restarts it to see what persists. State is
 * seeded by writing prefs keys directly, for example timestamps stored as DateTime.ToBinary
 * strings, or by deleting a key. The tests cover the day reset, the beginner login calendar,
 * badges, the video reward timer, the rating popup, level-ups and the cross-promotion tile. Checks
 * read prefs keys, UI text and whether a path exists.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyTests
{
    static int Prefs(string key) => PlayerPrefs.GetInt(key);
    static string Text(string path) => Program.Find(path).GetComponent<Text>().text;
    /// <summary>
    /// Program.Find throws ArgumentException for a path that does not exist, so that case is turned
    /// into false.
    /// </summary>
    static bool TryFind(string path)
    {
        try { return Program.Find(path) != null; } catch (ArgumentException) { return false; }
    }

    /// <summary>
    /// Each call starts the program again on the current prefs, so calling it twice models a second
    /// launch.
    /// </summary>
    static void Start(float seconds = 0.5f)
    {
        Program.Start();
        Program.Execute("wait " + seconds);
    }

    [Fact]
    public void LobbyStartResetsTheDayAndRewardsTheDailyPackOnce()
    {
        PlayerPrefs.DeleteAll();
        // Quantity11 is seeded at 2 so that the start-of-day reset can be seen when it drops to 0.
        PlayerPrefs.SetInt("Quantity11", 2);
        GameMannager.AddNewDailyPack("dailypack", 1);
        GameMannager.SetStartDayActiveDailyPack("dailypack", 0);
        Start();
        Assert.True(TryFind("Canvas/Lobby/BtnCampaign"));
        Assert.Equal(0, Prefs("Quantity11"));
        Assert.Equal("Lobby", AudioAssistant.instance.currentMusic);
        Assert.Equal("150", Text("DataController/TopBar/TxtGem"));
        Assert.Equal("80", Text("DataController/TopBar/TxtStamina"));
        // A second launch on the same day must not pay the daily pack again, so the gem count
        // stays 150 and no BeginDaily popup appears.
        Start();
        Assert.Equal("150", Text("DataController/TopBar/TxtGem"));
        Assert.False(TryFind("BeginDaily(Clone)"));
    }

    [Fact]
    public void BeginnerLoginGrantsEachDayOnceAndGreysPastDays()
    {
        PlayerPrefs.DeleteAll();
        Start();
        Assert.Equal(1, Prefs("BeginDailyLoginDayLog"));
        Assert.Equal(6000, Prefs("Quantity0"));
        // A relaunch on the same day keeps the log at day 1.
        Start();
        Assert.Equal(1, Prefs("BeginDailyLoginDayLog"));
        // Deleting this key makes the next launch count as a new day, which moves the log to day 2
        // and grants that day's Quantity100 reward.
        PlayerPrefs.DeleteKey("BeginDailyLoginNewDay");
        Start();
        Assert.Equal(2, Prefs("BeginDailyLoginDayLog"));
        Assert.Equal(10, Prefs("Quantity100"));
        Transform days = Program.Find("BeginDaily(Clone)/Days").transform;
        // Claimed past days are drawn with the grey material, and a future day (child 2) hides its
        // claim marker.
        Assert.Equal("grayMate", days.GetChild(0).Find("imgBaseData").GetComponent<Image>().material.name);
        Assert.False(days.GetChild(2).Find("getObj").gameObject.activeSelf);
    }

    [Fact]
    public void BadgesFollowTheirConditions()
    {
        PlayerPrefs.DeleteAll();
        Start();
        Assert.True(TryFind("Canvas/Lobby/BtnMarket/Badge"));
        Assert.True(TryFind("Canvas/Lobby/BtnChest/Badge"));
        Assert.True(TryFind("Canvas/Lobby/BtnTower/Badge"));
        Assert.False(TryFind("Canvas/Lobby/BtnDailyQuest/Badge"));
        // Pushing these timers two hours ahead and emptying Quantity0 removes the market, chest
        // and tower badges. Setting Quantity1001 raises the daily-quest and build-up badges.
        string later = DateTime.Now.AddHours(2).ToBinary().ToString();
        PlayerPrefs.SetString("MarketNextTimeSave", later);
        PlayerPrefs.SetString("OpenChestCounterSave0", later);
        PlayerPrefs.SetString("OpenChestCounterSave1", later);
        PlayerPrefs.SetInt("Quantity0", 0);
        PlayerPrefs.SetInt("Quantity1001", 1);
        Start();
        Assert.False(TryFind("Canvas/Lobby/BtnMarket/Badge"));
        Assert.False(TryFind("Canvas/Lobby/BtnChest/Badge"));
        Assert.False(TryFind("Canvas/Lobby/BtnTower/Badge"));
        Assert.True(TryFind("Canvas/Lobby/BtnDailyQuest/Badge"));
        Assert.True(TryFind("Canvas/Lobby/BtnBuildUp/Badge"));
    }

    [Fact]
    public void VideoRewardsAreGrantedAfterTheAdAndTheTimerResets()
    {
        PlayerPrefs.DeleteAll();
        // A save time one minute in the past makes the lobby video free on launch.
        PlayerPrefs.SetString("LobbyVideoKey", DateTime.Now.AddMinutes(-1).ToBinary().ToString());
        Start();
        Assert.Equal("Free", Text("Canvas/Lobby/BtnVideo/TxtTime"));
        // Watching through the daily popup's button records progress in Quantity1003.
        Program.Execute("click Daily(Clone)/BtnVideo");
        Assert.Equal(1, Prefs("Quantity1003"));
        Start();
        Assert.Equal("Free", Text("Canvas/Lobby/BtnVideo/TxtTime"));
        // The test weights Quantity1 as 250 of Quantity0, so the video reward must raise the
        // combined value by 7500 whichever of the two it pays into.
        int wealth = Prefs("Quantity0") + Prefs("Quantity1") * 250;
        Program.Execute("click Canvas/Lobby/BtnVideo");
        Program.Execute("click Canvas/Lobby/BtnVideo");
        Program.Execute("wait 0.1");
        Assert.Equal(wealth + 7500, Prefs("Quantity0") + Prefs("Quantity1") * 250);
        // After the reward, the button shows a countdown instead of "Free".
        Assert.EndsWith("Until Free", Text("Canvas/Lobby/BtnVideo/TxtTime"));
    }

    [Fact]
    public void RatingFiveStarsOpensTheStoreOnce()
    {
        PlayerPrefs.DeleteAll();
        Start();
        DataController.Instance.ShowPopupRate();
        Program.Execute("wait 0.1");
        // Three stars light only stars 1 to 3, and submitting them does not set IsRatedFiveStar.
        Program.Execute("click RatePopUp(Clone)/Stars/Star3");
        Assert.False(Program.Find("RatePopUp(Clone)/Stars/Star4").transform.Find("On").gameObject.activeSelf);
        Program.Execute("click RatePopUp(Clone)/BtnSubmit");
        Assert.Equal(0, Prefs("IsRatedFiveStar"));
        Assert.Equal("Thank you for rating us!", Text("PopUpManager/Confirm/TxtContent"));
        DataController.Instance.ShowPopupRate();
        Program.Execute("click RatePopUp(Clone)/Stars/Star5");
        Program.Execute("click RatePopUp(Clone)/BtnSubmit");
        // Once five stars are submitted, the flag is set and ShowPopupRate creates no popup after
        // that.
        Assert.Equal(1, Prefs("IsRatedFiveStar"));
        DataController.Instance.ShowPopupRate();
        Assert.False(TryFind("RatePopUp(Clone)"));
    }

    [Fact]
    public void ExpAtTheThresholdRaisesTheLevelAndShowsItsRewards()
    {
        PlayerPrefs.DeleteAll();
        // Day 3 of the beginner login grants enough exp to reach level 2, which the two-second
        // wait lets the level-up board show.
        PlayerPrefs.SetInt("BeginDailyLoginDayLog", 3);
        Start(2f);
        Assert.Equal("2", Text("DataController/TopBar/TxtLevel"));
        Assert.Equal(0, Prefs("Quantity3"));
        Assert.Equal("2", Text("DataController/LevelUpShow(Clone)/Board/TxtLevel"));
        Assert.Equal("+ 14", Text("DataController/LevelUpShow(Clone)/Board/TxtStamina"));
        SkeletonGraphic skeleton = Program.Find("DataController/LevelUpShow(Clone)/Board/Skeleton").GetComponent<SkeletonGraphic>();
        Assert.Equal("idle", skeleton.AnimationState.GetCurrent(0).Animation.Name);
        PlayerPrefs.SetInt("BeginDailyLoginDayLog", 3);
        PlayerPrefs.DeleteKey("BeginDailyLoginNewDay");
        // 45 exp on relaunch gives two level-ups (level 4) and leaves 5. Stamina rises by 16 and
        // 18, and hero 56 is unlocked.
        PlayerPrefs.SetInt("Quantity3", 45);
        int stamina = Prefs("Quantity2");
        Start();
        Assert.Equal("4", Text("DataController/TopBar/TxtLevel"));
        Assert.Equal(5, Prefs("Quantity3"));
        Assert.Equal(stamina + 16 + 18, Prefs("Quantity2"));
        Assert.True(DataController.Instance.userController.IsThisHeroUnlocked(56));
    }

    [Fact]
    public void CrossPromotionTileShowsTheAppOrHidesOnError()
    {
        PlayerPrefs.DeleteAll();
        Start();
        Assert.Equal("Kingdom Defense", Text("Canvas/Lobby/MoreGame/Name"));
        Assert.True(TryFind("Canvas/Lobby/MoreGame/Icon"));
        // Pointing MOREGAMES_URL at a file that does not exist makes the tile fail to load, so the
        // lobby removes it. The finally block restores the default for later tests.
        Environment.SetEnvironmentVariable("MOREGAMES_URL", "file:///nowhere/apps.json");
        try
        {
            Start();
            Assert.False(TryFind("Canvas/Lobby/MoreGame"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("MOREGAMES_URL", null);
        }
    }
}
