/*
 * Tests the paid shop offers through a fake store whose purchase result is set by the static
 * FakeStore.answersPaid flag. Every offer is first clicked with payment refused, to show that
 * nothing is granted. It is then clicked with payment accepted and the granted Quantity keys,
 * unlocked heroes and bought markers are checked. Relaunches, and timestamps written back one day
 * or thirty days, test the once-a-day rules of the daily pack. The exchange test checks that the
 * gem-to-coin exchange stops after a fixed number of uses.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static int Prefs(string key) => PlayerPrefs.GetInt(key);
    static bool Active(string path) => Program.Find(path).activeInHierarchy;

    static void Start()
    {
        Program.Start();
        Program.Execute("wait 0.5");
    }

    /// <summary>
    /// The finally block resets the flag even if the click throws, so later purchases in the same
    /// process are refused again.
    /// </summary>
    static void ClickPaid(string path)
    {
        FakeStore.answersPaid = true;
        try { Program.Click(path); } finally { FakeStore.answersPaid = false; }
    }

    [Fact]
    public void StarterPackIsGrantedOnceWhenPaidAndMarkedBought()
    {
        PlayerPrefs.DeleteAll();
        Start();
        Program.Execute("click Canvas/Lobby/BtnStarterPack");
        Program.Execute("wait 0.1");
        Program.Click("StarterPack(Clone)/btnBuy");
        Assert.Equal(0, Prefs("Quantity108"));
        // The reward item is read from hero 58's first combo, so the check follows the shop data
        // instead of a fixed key.
        IDItems item = DataController.Instance.shopdataController.listDataHeroes[DataConfig.HASH_ID_HEORES[58]].listComboItem[0].listItem[0];
        ClickPaid("StarterPack(Clone)/btnBuy");
        // The second paid click must not grant a second time, so the totals match one purchase.
        ClickPaid("StarterPack(Clone)/btnBuy");
        Assert.Equal(30, Prefs("Quantity108"));
        Assert.Equal(11000, Prefs("Quantity0"));
        Assert.True(Prefs("Quantity" + (int)item) > 0);
        Assert.True(Active("StarterPack(Clone)/TxtBought"));
        Assert.False(Program.Find("StarterPack(Clone)/btnBuy").GetComponent<Button>().interactable);
    }

    [Fact]
    public void SpecialOfferGrantsItsHeroesWhenPaidAndSwapsToAnotherPack()
    {
        PlayerPrefs.DeleteAll();
        Start();
        Program.Execute("call DataController ShowSpeciallOffer");
        Program.Execute("wait 1");
        Assert.Equal("$4.99", Program.Find("SpecialOffer(Clone)/txtPrice").GetComponent<Text>().text);
        // The offer's end time is saved on first show, and a relaunch must reuse it, not restart
        // the countdown.
        string endTime = PlayerPrefs.GetString("SpecialOfferCounterTime");
        Assert.NotEmpty(endTime);
        Start();
        Program.Execute("call DataController ShowSpeciallOffer");
        Program.Execute("wait 1");
        Assert.Equal(endTime, PlayerPrefs.GetString("SpecialOfferCounterTime"));
        Program.Click("SpecialOffer(Clone)/BtnBuy");
        Assert.False(DataController.Instance.userController.IsThisHeroUnlocked(56));
        ClickPaid("SpecialOffer(Clone)/BtnBuy");
        foreach (int hero in new[] { 56, 53, 54 })
            Assert.True(DataController.Instance.userController.IsThisHeroUnlocked(hero));
        Assert.True(SpecialOffController.IsPackBought(1));
        // After purchase, the offer index leaves 0 and the popup is closed, so Find throws.
        Assert.NotEqual(0, Prefs("SpecialOfferIndex"));
        Assert.Throws<ArgumentException>(() => Program.Find("SpecialOffer(Clone)"));
    }

    [Fact]
    public void GemShopListsTheGemsAndRewardsTheDailyPackOnceADayWhileValid()
    {
        PlayerPrefs.DeleteAll();
        Start();
        Program.Execute("click Canvas/Lobby/BtnMarket");
        Transform items = Program.Find("GemShop(Clone)/Items").transform;
        Assert.Equal(6, items.childCount);
        Assert.Equal("$0.99", items.GetChild(0).Find("PriceText").GetComponent<Text>().text);
        // Child 5 is the daily pack entry. Its button is invoked directly to skip the path lookup.
        Button buyDailyPack = items.GetChild(5).Find("BuyBtn").GetComponent<Button>();
        buyDailyPack.onClick.Invoke();
        // 100 is the starting gem count, so the refused purchase left it unchanged.
        Assert.Equal(100, Prefs("Quantity1"));
        FakeStore.answersPaid = true;
        try { buyDailyPack.onClick.Invoke(); } finally { FakeStore.answersPaid = false; }
        Assert.Equal(150, Prefs("Quantity1"));
        Assert.Equal(80, Prefs("Quantity2"));
        Start();
        Assert.Equal(150, Prefs("Quantity1"));
        string yesterday = DateTime.Now.AddDays(-1).ToBinary().ToString();
        // Dating the last reward to yesterday makes the next launch pay the daily 50 gems again.
        PlayerPrefs.SetString("DayDailyRewardeddailypack", yesterday);
        Start();
        Assert.Equal(200, Prefs("Quantity1"));
        PlayerPrefs.SetString("DayDailyRewardeddailypack", yesterday);
        // A start day 30 days back ends the pack, so the launch pays nothing even though
        // yesterday's reward is due.
        PlayerPrefs.SetString("StartDailyDaydailypack0", DateTime.Now.AddDays(-30).ToBinary().ToString());
        Start();
        Assert.Equal(200, Prefs("Quantity1"));
    }

    [Fact]
    public void ExchangeTurnsGemsIntoCoinAndStaminaUpToTheDailyCap()
    {
        PlayerPrefs.DeleteAll();
        Start();
        Program.Execute("click Exchange/BtnAddCoin");
        for (int i = 0; i < 4; i++)
            Program.Click("Exchange/Window/BtnExchange");
        Assert.Equal(6000 + 3 * 2500, Prefs("Quantity0"));
        Assert.Equal(100 - 10 - 20 - 30, Prefs("Quantity1"));
        Assert.Equal("Out Of exchange !!", Program.Find("PopUpManager/Confirm/TxtTitle").GetComponent<Text>().text);
        Program.Execute("click Exchange/BtnAddStamina");
        Program.Click("Exchange/Window/BtnExchange");
        // The two stamina clicks raise Quantity2 from 60 to 180 and leave Quantity1 at 20. They
        // also leave a question popup whose yes button opens the gem shop.
        Program.Click("Exchange/Window/BtnExchange");
        Assert.Equal(60 + 120, Prefs("Quantity2"));
        Assert.NotNull(Program.Find("DataController/ScoreBubble").GetComponent<Text>().font);
        Assert.Equal(40 - 20, Prefs("Quantity1"));
        Program.Click("PopUpManager/Question/BtnYes");
        Assert.True(Active("GemShop(Clone)"));
    }

    [Fact]
    public void NewHeroPackGrantsGemsAndCardsOnceWhenPaid()
    {
        PlayerPrefs.DeleteAll();
        Start();
        Program.Click("Canvas/Lobby/NewHeroPack/BtnPack2");
        Assert.Equal(100, Prefs("Quantity1"));
        ClickPaid("Canvas/Lobby/NewHeroPack/BtnPack2");
        Assert.Equal(400, Prefs("Quantity1"));
        Assert.Equal(30, Prefs("Quantity112"));
    }
}
