/*
 * Drives the campaign battle scene through Program's "click" and "wait" commands and checks the
 * outcome against both the UI and the controllers behind it: winning by cards, losing on time,
 * mana upgrades and tower succession. Every test starts from StartLevel, which wipes PlayerPrefs,
 * restarts the program and sets the static GameMannager level fields before loading the gameplay
 * scene, so those fields must be set before LoadSceneWithLoading. IsActive lets loops poll for
 * panels that do not exist yet, and the assertions compare screen text with profile values such as
 * coin, stamina and stars.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Prefix for object paths under the battle canvas; paths are object names joined by slashes.
    /// </summary>
    const string UI = "CanvasBattle/";

    /// <summary>
    /// Returns the scene controller by casting the static instance, so it fails if the loaded scene
    /// is not a campaign scene; the 1.5 second wait lets the loading step finish first.
    /// </summary>
    static SceneCampaignController StartLevel(int level, int tutorialDone = 1)
    {
        // Wiping the prefs first keeps coins, stars and items written by an earlier test out of
        // this one.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("tutorialLevel0", tutorialDone);
        Program.Start();
        GameMannager.currentLevelCampaignId = level;
        GameMannager.levelDifficult = LevelDifficult.NORMAL;
        // The same level id is used to find both the chapter and the level inside it, and the
        // normal-difficulty reward is stored before loading.
        GameMannager.currentLevelReward = DataController.Instance.shopdataController.GetChapterByIdLvl(level).GetLvlById(level).rewardNormal;
        GameMannager.LoadSceneWithLoading(GameMannager.nameSceneGamePlay);
        Program.Execute("wait 1.5");
        return (SceneCampaignController)SceneGameController.instance;
    }

    static bool IsActive(string path)
    {
        // Program.Find throws ArgumentException for a path that does not resolve, as other tests
        // here assert, so a missing object reads as inactive instead of failing the test.
        try { return Program.Find(path) != null; } catch (ArgumentException) { return false; }
    }

    /// <summary>
    /// Throws if the path is missing and fails if the object has no Text component, so callers use
    /// it only on paths they expect to exist.
    /// </summary>
    static string Text(string path) => Program.Find(path).GetComponent<Text>().text;

    [Fact]
    public void CardsSpawnHeroesThatFightUntilTheEnemyTowerFalls()
    {
        SceneCampaignController scene = StartLevel(0);
        ProfileUserController user = DataController.Instance.userController;
        int coin = user.coin;
        // At most 40 rounds of 3 seconds, about 120 seconds, cycling Card0 to Card5 by i % 6
        // (round 7 clicks Card1), and it stops as soon as the GameOver panel appears.
        for (int i = 0; i < 40 && !IsActive(UI + "GameOver"); i++)
        {
            Program.Execute("wait 3");
            Program.Execute("click " + UI + "Cards/Card" + i % 6);
        }
        // If 40 rounds pass without a win, the test fails here on the enemy tower's hp.
        Assert.True(scene.listTowerEnemy[0].hpCurrent <= 0);
        Assert.True(IsActive(UI + "GameOver/Win/BtnNext"));
        Assert.Equal("150", Text(UI + "GameOver/Win/TxtCoin"));
        Assert.Equal(coin + 150, user.coin);
        Assert.Equal(1, user.GetQuantityItem(1000));
        int stars = user.GetStarLevel(StringHelper.keyLevelId(0, LevelDifficult.NORMAL));
        // Three stars are expected when the player's own tower is still at full hp and two when it
        // took any damage.
        Assert.Equal(scene.listTowerActiveController[0].hpCurrent < scene.listTowerActiveController[0].hpMax ? 2 : 3, stars);
        // Show lists the star objects, and splitting on "Star" gives one more piece than there are
        // matches, one of which is the container "Stars": for two stars that is 3 matches, 4
        // pieces, 4 - 2 = 2.
        Assert.Equal(stars, Program.Show(UI + "GameOver/Win/Stars").Split("Star").Length - 2);

        int stamina = user.stamina;
        Program.Execute("click " + UI + "GameOver/Win/BtnNext");
        Program.Execute("wait 1");
        // The instance is read again because pressing Next loads a new scene, and the earlier
        // reference belongs to the old one.
        Assert.Equal(1, ((SceneCampaignController)SceneGameController.instance).levelCampaign);
        Assert.Equal(stamina - 5, user.stamina);
    }

    [Fact]
    public void TimeOutLosesAndPauseStopsTheClock()
    {
        SceneCampaignController scene = StartLevel(0);
        // The 200 seconds waited while paused must not end the game, and timeScale must stay 0
        // throughout.
        Program.Execute("click " + UI + "BtnPause");
        Program.Execute("wait 200");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(scene.isEndGame);
        Program.Execute("click " + UI + "Pause/BtnResume");
        Assert.False(IsActive(UI + "Pause"));
        // After resuming, 125 seconds of play are expected to run the level clock out into a loss.
        Program.Execute("wait 125");
        Assert.True(IsActive(UI + "GameOver/Lose"));
        // On a loss the level key is stored under "LastLevelLose", and item 1012 is expected not
        // to be granted.
        Assert.Equal(StringHelper.keyLevelId(0, LevelDifficult.NORMAL), PlayerPrefs.GetString("LastLevelLose"));
        Assert.Equal(0, DataController.Instance.userController.GetQuantityItem(1012));

        Program.Execute("click " + UI + "GameOver/BtnMenu");
        Program.Execute("wait 0.5");
        Assert.Equal(GameMannager.nameSceneStart, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ManaRegenerationUpgradeAndSpawnCost()
    {
        SceneCampaignController scene = StartLevel(0);
        PlayerController player = scene.listPlayerController[0];
        Assert.Equal(100, player.currentMaxMana);
        Assert.Equal(600, player.maxManaAllow);
        float mana = player.currentMana;
        Program.Execute("wait 5");
        // Five seconds of regeneration are expected to add 30 mana, 6 per second, within 0.2.
        Assert.Equal(mana + 30, player.currentMana, 0.2f);
        Program.Execute("click " + UI + "Mana/BtnUpMana");
        Assert.Equal(1, player.numberUpgradeMana);

        // After 20 more seconds mana is expected to sit at the current cap of 100, not above it.
        Program.Execute("wait 20");
        Assert.Equal(100f, player.currentMana);
        // This upgrade spends 50 of the 100 mana and raises the cap to 150, and the UI shows level
        // 2 with a next cost of 100.
        Program.Execute("click " + UI + "Mana/BtnUpMana");
        Assert.Equal(50f, player.currentMana);
        Assert.Equal(150, player.currentMaxMana);
        Assert.Equal("LV.2", Text(UI + "Mana/TxtLevel"));
        Assert.Equal("100", Text(UI + "Mana/BtnUpMana/TxtCost"));

        Program.Execute("click " + UI + "Cards/Card3");
        // Card3 spawns hero 60, so mana drops by that hero's manaCost.
        Assert.Equal(50f - player.dicDataCharacter[60].manaCost, player.currentMana, 0.5f);
        Assert.Single(player.listCharacter);
        // The second card click is expected to spawn nothing, so the roster stays at one hero.
        Program.Execute("click " + UI + "Cards/Card2");
        Assert.Single(player.listCharacter);
    }

    [Fact]
    public void EnemyTowersFallInTurnAndADamagedOwnTowerCostsAStar()
    {
        // Level 4 has at least two enemy towers; index 1 of listTowerActiveController is the
        // enemy's active tower and index 0 is the player's own.
        SceneCampaignController scene = StartLevel(4);
        TowerController first = scene.listTowerEnemy[0];
        TowerController second = scene.listTowerEnemy[1];
        Assert.Same(first, scene.listTowerActiveController[1]);
        first.AddHp(-100);
        Assert.Equal(first.hpMax - 100, first.hpCurrent);
        // A lethal hit deactivates the first tower, and the second takes its place with the hp
        // given in the level design.
        first.AddHp(-first.hpMax);
        Assert.False(first.gameObject.activeSelf);
        Assert.Same(second, scene.listTowerActiveController[1]);
        Assert.Equal(scene.dataLevelDesignCurrent.listTowerSpawnCharacter[1].HpTower, (int)second.hpCurrent);

        // One point of damage to the player's own tower is what later limits the win to two stars.
        scene.listTowerActiveController[0].AddHp(-1);
        // While shielded, a lethal hit on the last tower must not end the game.
        second.SetShield(true);
        second.AddHp(-second.hpMax);
        Assert.False(scene.isEndGame);
        second.SetShield(false);
        second.AddHp(-second.hpMax);
        Assert.True(scene.isEndGame);
        // The stars are read after a short wait following the end of the game.
        Program.Execute("wait 2.1");
        Assert.Equal(2, DataController.Instance.userController.GetStarLevel(StringHelper.keyLevelId(4, LevelDifficult.NORMAL)));
    }
}
