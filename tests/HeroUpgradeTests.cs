/*
 * Checks the heroes zone of the build-up menu: paging between hero cards, level ups, evolving,
 * unlocking, skill item combos and fusion, each against its price in coins or pieces. OpenHeroes
 * wipes PlayerPrefs, loads the scene and opens the zone, returning the profile that tests fund
 * directly through AddCoin and AddQuantityItem. Click prefixes paths with the zone, and Page
 * selects the nth hero card and waits for the view to refresh. Each refusal is shown by an
 * unchanged value before the missing coin or piece is added and the action is repeated.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HeroUpgradeTests
{
    const string ZONE = "Canvas/MainDeckMenu/HeroesZone/";

    static ProfileUserController OpenHeroes()
    {
        PlayerPrefs.DeleteAll();
        Program.Start();
        SceneManager.LoadScene(DataConfig.HASH_ID_SCENE[SceneName.BUILD_UP_SCENE]);
        Program.Execute("wait 0.1");
        Program.Execute("click Canvas/MainDeckMenu/Content/Heroes");
        Program.Execute("wait 0.3");
        return DataController.Instance.userController;
    }

    static void Click(string path)
    {
        Program.Execute("click " + ZONE + path);
    }

    /// <summary>
    /// Card 0 is hero 50, card 1 is hero 51 and card 2 is hero 52 in these tests.
    /// </summary>
    static void Page(int index)
    {
        Click("Cards/Content/UpgradeCard(Clone)[" + index + "]");
        Program.Execute("wait 0.3");
    }

    [Fact]
    public void PagingShowsStatsAndALevelUpIsSaved()
    {
        ProfileUserController user = OpenHeroes();
        string stats = Program.Find(ZONE + "Status/Stats").GetComponent<TextMeshProUGUI>().text;
        Page(1);
        Assert.Equal("Assasin", Program.Find(ZONE + "Name").GetComponent<Text>().text);
        // The stats text must change when the page changes.
        Assert.NotEqual(stats, Program.Find(ZONE + "Status/Stats").GetComponent<TextMeshProUGUI>().text);
        int coin = user.coin;
        Click("PowerUpBtn");
        Click("PowerUpPanel/UpgradeBtn");
        // A level up costs 100 coins, and the card shows "Level 2".
        Assert.Equal(coin - 100, user.coin);
        Assert.Equal("Level 2", Program.Find(ZONE + "Cards/Content/UpgradeCard(Clone)[1]/Level").GetComponent<Text>().text);

        // After a restart hero 51 is still level 2, so the level up was saved.
        Program.Start();
        Assert.Equal(2, DataController.Instance.userController.GetHeroInventory(51).level);
    }

    [Fact]
    public void LevelUpIsRefusedWithTooFewCoinsOrAtTheUserLevelCap()
    {
        ProfileUserController user = OpenHeroes();
        // The balance is set to 50, too little for the 100 coin level up, so neither the level nor
        // the coins change.
        user.AddCoin(50 - user.coin);
        Click("PowerUpBtn");
        Click("PowerUpPanel/UpgradeBtn");
        Assert.Equal(1, user.GetHeroInventory(50).level);
        Assert.Equal(50, user.coin);

        // After raising hero 50 through PowerUpCharacter, the power-up panel must no longer open,
        // so Find throws.
        user.PowerUpCharacter(50, 10, 0);
        Click("PowerUpBtn");
        Assert.Throws<ArgumentException>(() => Program.Find(ZONE + "PowerUpPanel"));
    }

    [Fact]
    public void EvolveAndUnlockNeedAndSpendTheirPieces()
    {
        ProfileUserController user = OpenHeroes();
        // Nineteen pieces are one short: the evolve is refused, and the twentieth piece lets it go
        // through and spends all of them.
        user.AddQuantityItem(100, 19);
        Click("EvolveBtn");
        Assert.Equal(1, user.GetHeroInventory(50).levelRarity);
        user.AddQuantityItem(100, 1);
        Click("EvolveBtn");
        Assert.Equal(2, user.GetHeroInventory(50).levelRarity);
        Assert.Equal(0, user.GetQuantityItem(100));

        Page(2);
        // Unlocking a locked hero follows the same rule of 20 pieces, which are all spent.
        user.AddQuantityItem(102, 19);
        Click("EvolveBtn");
        Assert.False(user.IsThisHeroUnlocked(52));
        user.AddQuantityItem(102, 1);
        Click("EvolveBtn");
        Assert.True(user.IsThisHeroUnlocked(52));
        Assert.Equal(0, user.GetQuantityItem(102));
    }

    [Fact]
    public void AFullComboGivesTheStarThatOpensTheSkillUpgrade()
    {
        ProfileUserController user = OpenHeroes();
        Click("SkillTab");
        // Each combo item is granted, selected and equipped in turn, with OnClickApply called
        // before each one.
        for (int i = 0; i < HeroesInventory.AMOUNT_ITEM_COMBO; i++)
        {
            EventBuildUpManager.instance.OnClickApply();
            user.AddQuantityItem(200 + i, 1);
            Click("Skills/SkillGroup(Clone)[0]/Item" + i);
            Click("ItemPopup/EquipBtn");
        }
        // Equipping alone gives no star; the star comes only from Apply.
        Assert.Equal(0, user.GetHeroInventory(50).star);
        Assert.Equal(0, user.GetQuantityItem(205));
        Click("Skills/SkillGroup(Clone)[0]/ApplyBtn");
        Assert.Equal(1, user.GetHeroInventory(50).star);

        // With exactly 200 coins, two skill upgrades raise the skill to level 2 and spend all 200.
        user.AddCoin(200 - user.coin);
        Click("Skills/SkillGroup(Clone)[0]/Skill/UpgradeBtn");
        Click("Skills/SkillGroup(Clone)[0]/Skill/UpgradeBtn");
        Assert.Equal(2, user.GetHeroInventory(50).levelSkill[0]);
        Assert.Equal(0, user.coin);
    }

    [Fact]
    public void FusionNeedsItsCoinAndSpendsTheComponents()
    {
        ProfileUserController user = OpenHeroes();
        user.AddQuantityItem(260, 1);
        user.AddQuantityItem(243, 1);
        // At 4999 coins the fusion is refused and produces nothing; one more coin makes it go
        // through.
        user.AddCoin(4999 - user.coin);
        Page(5);
        Click("SkillTab");
        Click("Skills/SkillGroup(Clone)[4]/Item2");
        Click("ItemPopup/FusionBtn");
        Assert.Equal(0, user.GetQuantityItem(261));
        user.AddCoin(1);
        Click("ItemPopup/FusionBtn");
        Assert.Equal(1, user.GetQuantityItem(261));
        // The fusion spends both components and all 5000 coins.
        Assert.Equal(0, user.GetQuantityItem(260) + user.GetQuantityItem(243) + user.coin);
    }
}
