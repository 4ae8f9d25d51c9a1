/*
 * Exercises the daily quest and process quest windows opened from the lobby. The tests seed quest
 * progress through Quantity keys, claim rewards by click or by calling EventMainMenuManager
 * directly, and check the granted prefs and the window contents. Day changes are modelled by
 * deleting the SaveDate key before reopening.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestTests
{
    /// <summary>
    /// Both paths reach the first quest element of each list.
    /// </summary>
    const string Daily = "DailyQuest(Clone)/Quests/DailyQuestElement(Clone)/";
    const string Process = "ProcessQuest(Clone)/Quests/ProcessQuestElement(Clone)/";

    static int Prefs(string key) => PlayerPrefs.GetInt(key);
    static string Text(string path) => Program.Find(path).GetComponent<Text>().text;

    /// <summary>
    /// Counts only active children, because hidden quest entries stay in the hierarchy.
    /// </summary>
    static int Shown(string path)
    {
        Transform list = Program.Find(path).transform;
        int shown = 0;
        for (int i = 0; i < list.childCount; i++)
            shown += list.GetChild(i).gameObject.activeSelf ? 1 : 0;
        return shown;
    }

    /// <summary>
    /// Each call starts the program again before opening the window, so it also stands for a
    /// relaunch.
    /// </summary>
    static void Open(string button)
    {
        Program.Start();
        Program.Execute("wait 0.5");
        Program.Execute("click Canvas/Lobby/" + button);
        Program.Execute("wait 0.1");
    }

    [Fact]
    public void DailyQuestVideoAddsProgressClaimGrantsOnceAndANewDayResets()
    {
        PlayerPrefs.DeleteAll();
        Open("BtnDailyQuest");
        Assert.Equal("Process : 0/3", Text(Daily + "txtComplete"));
        Program.Execute("click " + Daily + "btnWatchVideo");
        Assert.Equal(1, Prefs("Quantity1003"));
        Assert.Equal("Process : 1/3", Text(Daily + "txtComplete"));
        // Quantity1001 is set by hand to mark quest 1 as complete before it is claimed.
        PlayerPrefs.SetInt("Quantity1001", 1);
        int gem = Prefs("Quantity1");
        EventMainMenuManager.instance.OnClickCompleteDailyQuest(1);
        Assert.Equal(gem + 10, Prefs("Quantity1"));
        foreach (int card in new[] { 101, 103, 105, 107, 109 })
            Assert.Equal(3, Prefs("Quantity" + card));
        Assert.Equal(1, Prefs("Quantity1002"));
        // A claimed quest stays listed, so all five entries remain shown.
        Assert.Equal(5, Shown("DailyQuest(Clone)/Quests"));
        Open("BtnDailyQuest");
        Assert.Equal(1, Prefs("DailyQuestReceived1"));
        PlayerPrefs.DeleteKey("SaveDate");
        // Without SaveDate the next open treats the day as new. One sum checks that the claim flag
        // and both progress keys are all back to 0.
        Open("BtnDailyQuest");
        Assert.Equal(0, Prefs("DailyQuestReceived1") + Prefs("Quantity1001") + Prefs("Quantity1003"));
    }

    [Fact]
    public void ProcessQuestClaimGrantsTheStepAndMovesToTheNext()
    {
        PlayerPrefs.DeleteAll();
        // Quantity2000 at 1 completes the first step of the first process quest.
        PlayerPrefs.SetInt("Quantity2000", 1);
        Open("BtnProcessQuest");
        int gem = Prefs("Quantity1");
        Program.Execute("click " + Process + "btnComplete");
        Assert.Equal(gem + 10, Prefs("Quantity1"));
        Assert.Equal(5, Prefs("Quantity100"));
        // After the claim, the element shows the next step with its own progress and a reward of
        // 20, and cannot be claimed until that step is done.
        Assert.Equal("1/3", Text(Process + "txtComplete"));
        Assert.False(Program.Find(Process + "btnComplete").GetComponent<Button>().interactable);
        Assert.Equal("20", Text(Process + "transParentReward/QuestReward(Clone)/txtAmount"));
        // Starting quest 2 at step index 2 with Quantity2004 at 10 lets its claim move the index
        // to 3. After that, only two process quests are shown.
        PlayerPrefs.SetInt("ProcessQuestIndexUpgradeTower", 2);
        PlayerPrefs.SetInt("Quantity2004", 10);
        Open("BtnProcessQuest");
        EventMainMenuManager.instance.OnClickProcessDailyQuest(2);
        Assert.Equal(3, Prefs("ProcessQuestIndexUpgradeTower"));
        Assert.Equal(2, Shown("ProcessQuest(Clone)/Quests"));
    }
}
