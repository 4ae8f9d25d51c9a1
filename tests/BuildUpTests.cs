/*
 * Checks the build-up menu scene: opening and closing its zones, saving deck edits, showing
 * inventory amounts and paying for tower upgrades. OpenBuildUp wipes PlayerPrefs, restarts the
 * program and loads the scene by the name DataConfig.HASH_ID_SCENE maps for it, then returns the
 * profile the tests change directly. A path part such as "(Clone)[n]" picks the nth of several
 * objects with the same name. Tests that check persistence call Program.Start again, so the values
 * they read come from the saved prefs rather than from the menu's memory.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BuildUpTests
{
    const string MENU = "Canvas/MainDeckMenu";
    /// <summary>
    /// Deck zone paths build on the menu path, so renaming the menu object changes both.
    /// </summary>
    const string DECK = MENU + "/DeckZone/";

    static ProfileUserController OpenBuildUp()
    {
        PlayerPrefs.DeleteAll();
        Program.Start();
        SceneManager.LoadScene(DataConfig.HASH_ID_SCENE[SceneName.BUILD_UP_SCENE]);
        Program.Execute("wait 0.1");
        return DataController.Instance.userController;
    }

    static string Text(string path)
    {
        return Program.Find(path).GetComponent<Text>().text;
    }

    [Fact]
    public void ZoneOpensAndClosesAndBackGoesToLobby()
    {
        OpenBuildUp();
        Program.Execute("click " + MENU + "/Content/Tower");
        // Opening a zone hides the menu's "Tittle" object, and closing the zone with its back
        // button brings the title back.
        Assert.DoesNotContain("Tittle", Program.Show(MENU));
        Program.Execute("click " + MENU + "/TowerZone/BackBtn");
        Assert.DoesNotContain("TowerZone", Program.Show(MENU));
        Assert.Contains("Tittle", Program.Show(MENU));
        Program.Execute("click Canvas/BackBtn");
        Program.Execute("wait 0.1");
        // The canvas back button is expected to leave for the lobby scene.
        Assert.Equal(DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE], SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DeckEditsAreSavedAndReadAfterRestart()
    {
        OpenBuildUp();
        Program.Execute("click " + MENU + "/Content/Deck");
        Program.Execute("wait 0.1");
        // Slot 0 is clicked twice, then slots 1 and 2; the assertions below fix the decks these
        // clicks must produce.
        foreach (int slot in new[] { 0, 0, 1, 2 })
            Program.Execute("click " + DECK + "Deck/DeckHero(Clone)[" + slot + "]");
        Program.Execute("click " + DECK + "Collection/CardSlot(Clone)[0]/UICard(Clone)");
        Program.Execute("click " + DECK + "Deck/DeckHero(Clone)[5]");
        Program.Execute("click " + DECK + "Deck2");
        Program.Execute("click " + DECK + "Collection/CardSlot(Clone)[5]/UICard(Clone)");
        Program.Execute("click " + DECK + "Collection/CardSlot(Clone)[5]/UICard(Clone)/Pointer");

        // Restarting reloads the profile from PlayerPrefs, so the assertions check only what was
        // saved.
        Program.Start();
        ProfileUserController user = DataController.Instance.userController;
        Assert.Equal(1, user.CurrentGroup);
        // Crew ids are converted to int to compare them with plain arrays, and the -1 entries are
        // slots the test expects to be empty.
        Assert.Equal(new[] { 66, -1, -1, -1, -1, -1 }, Array.ConvertAll(user.GetCurrentHeroDeck().crew, id => (int)id));
        // Switching CurrentGroup to 0 reads the other saved deck without another restart.
        user.CurrentGroup = 0;
        Assert.Equal(new[] { -1, 55, 51, 60, 63, 50 }, Array.ConvertAll(user.GetCurrentHeroDeck().crew, id => (int)id));
    }

    [Fact]
    public void InventoryShowsPiecesAndItemQuantities()
    {
        ProfileUserController user = OpenBuildUp();
        user.AddQuantityItem(100, 7);
        user.AddQuantityItem(201, 3);
        Program.Execute("click " + MENU + "/Content/Inventory");
        // Seven pieces of item 100 are shown against 20 on the first hero card.
        Assert.Equal("7/20", Text(MENU + "/InventoryZone/Heroes/HeroPanel/InventoryCard(Clone)[0]/txtAmount"));
        Program.Execute("click " + MENU + "/InventoryZone/ItemsTab");
        string items = MENU + "/InventoryZone/Items/ItemPanel/InventoryItemSlot(Clone)";
        Assert.Equal("3", Text(items + "[1]/InventoryItem(Clone)/txtAmount"));
        // Slot 0 is expected to hold no item object, so Find throws.
        Assert.Throws<ArgumentException>(() => Program.Find(items + "[0]/InventoryItem(Clone)"));
    }

    [Fact]
    public void TowerUpgradeSpendsCoinAndIsRefusedWithoutCoinOrAtCap()
    {
        ProfileUserController user = OpenBuildUp();
        string upgrade = "click " + MENU + "/TowerZone/Content/TowerElement(Clone)[0]/UpgradeBtn";
        // The tower inventory object is fetched once and read after each click, so the test
        // expects upgrades to change it in place.
        TowerUpgradeInventory tower = user.GetTowerUpgradeInven(500);
        int coin = user.coin;
        Program.Execute("click " + MENU + "/Content/Tower");
        Program.Execute(upgrade);
        Assert.Equal(2, tower.level);
        Assert.Equal(coin - 200, user.coin);

        // AddCoin(100 - coin) sets the balance to exactly 100; with 350 coins it adds -250.
        user.AddCoin(100 - user.coin);
        Program.Execute(upgrade);
        Assert.Equal(2, tower.level);
        // With too few coins a question pop-up appears, and answering yes opens the exchange
        // window.
        Program.Click("PopUpManager/Question/BtnYes");
        Assert.True(Program.Find("Exchange/Window").activeSelf);

        // The balance becomes 10100, and at level 10 the upgrade must neither raise the level nor
        // spend any coin.
        user.AddCoin(10000);
        tower.level = 10;
        Program.Execute(upgrade);
        Assert.Equal(10, tower.level);
        Assert.Equal(10100, user.coin);
    }
}
