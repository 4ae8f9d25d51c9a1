/*
 * Checks the lobby chest flow: the badge, opening a chest and the rewards it credits, spending a
 * key, and refusing a chest that is neither free nor covered by a key. The test seeds PlayerPrefs
 * before Program.Start and reads the results back as raw prefs keys through Prefs.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChestTests
{
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so items never granted read as 0.
    /// </summary>
    static int Prefs(string key) => PlayerPrefs.GetInt(key);

    static bool Badge()
    {
        try { return Program.Find("Canvas/Lobby/BtnChest/Badge") != null; } catch (ArgumentException) { return false; }
    }

    [Fact]
    public void OpeningSpendsTheTimerThenAKeyAddsTheShownRewardsAndRefusesWithNeither()
    {
        PlayerPrefs.DeleteAll();
        // The chest timer is stored as the DateTime.ToBinary value of two hours from now, written
        // as text; item 5 starts at one.
        PlayerPrefs.SetString("OpenChestCounterSave1", DateTime.Now.AddHours(2).ToBinary().ToString());
        PlayerPrefs.SetInt("Quantity5", 1);
        Program.Start();
        Program.Execute("wait 0.5");
        Assert.True(Badge());
        Program.Execute("click Canvas/Lobby/BtnChest");
        Program.Execute("wait 0.1");
        Program.Execute("click OpenChest(Clone)/Chests/ChestElement(Clone)");
        Program.Execute("wait 2.5");
        // Opening the chest is expected to credit 5, 3 and 1 of items 100, 103 and 200, shown as
        // "x5".
        Assert.Equal(new[] { 5, 3, 1 }, new[] { Prefs("Quantity100"), Prefs("Quantity103"), Prefs("Quantity200") });
        Assert.Equal("x5", Program.Find("OpenChest(Clone)/RewardPanel/Rewards/RewardChestElement(Clone)/txtAmountShow").GetComponent<Text>().text);
        Assert.Equal("idle2", Program.Find("OpenChest(Clone)/RewardPanel/Chest").GetComponent<SkeletonGraphic>().AnimationState.GetCurrent(0).Animation.Name);
        // A mystery chest opened directly spends the single item 5 and grants 10 of item 106.
        EventMainMenuManager.instance.OnOpenChest(24, typeOfChest.MYSTERY_CHEST);
        Assert.Equal(0, Prefs("Quantity5"));
        Assert.Equal(10, Prefs("Quantity106"));
        // With no item 5 left, the common chest is refused: item 100 stays at 5 and the confirm
        // pop-up explains why.
        EventMainMenuManager.instance.OnOpenChest(4, typeOfChest.COMMON_CHEST);
        Assert.Equal(5, Prefs("Quantity100"));
        Assert.Equal("This chest is not free yet and you have no key!", Program.Find("PopUpManager/Confirm/TxtContent").GetComponent<Text>().text);
        // After a restart the badge is expected to be gone.
        Program.Start();
        Program.Execute("wait 0.5");
        Assert.False(Badge());
    }
}
