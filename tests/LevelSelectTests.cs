/*
 * Drives the campaign level-select screen through the Program harness, from the lobby to the scene
 * load. The test seeds star results and stamina in the user controller and picks an elite level, a
 * deck and a skill. It then checks that start is refused while stamina is short. After stamina is
 * topped up, it checks that start stores the chosen level, difficulty, reward, deck and skill in
 * the static GameMannager fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests
{
    const string SELECT = "LevelSelect(Clone)/";
    const string READY = SELECT + "LevelReady/Ready/";

    [Fact]
    public void PlayPaysTheChosenLevelOrAsksForStamina()
    {
        PlayerPrefs.DeleteAll();
        Program.Start();
        ProfileUserController user = DataController.Instance.userController;
        // Stars on levels 0 and 1 control how many level entries the screen lists in each
        // difficulty.
        user.SetStarLevel(StringHelper.keyLevelId(0, LevelDifficult.NORMAL), 3);
        user.SetStarLevel(StringHelper.keyLevelId(1, LevelDifficult.NORMAL), 1);
        // Adding the difference sets stamina to exactly 5 whatever the fresh profile holds, for
        // example 80 plus -75.
        user.AddStamina(5 - user.stamina);
        Program.Execute("click Canvas/Lobby/BtnCampaign");
        Program.Execute("wait 0.1");
        // Splitting the dump on "levelName" yields one more piece than there are matches, so three
        // entries give four pieces, minus one is 3.
        Assert.Equal(3, Program.Show(SELECT + "Levels").Split("levelName").Length - 1);

        Program.Execute("click " + SELECT + "ToggleElite");
        Assert.Equal(2, Program.Show(SELECT + "Levels").Split("levelName").Length - 1);
        Program.Execute("click " + SELECT + "Levels/LevelElement(Clone)[1]");
        Program.Execute("click " + READY + "Deck2");
        // Deck2 is not usable here, so the start button stays disabled until Deck1 is chosen.
        Assert.False(Program.Find(READY + "BtnStart").GetComponent<Button>().interactable);
        Program.Execute("click " + READY + "Deck1");
        Program.Execute("click " + READY + "Skills/SkillChooseButton(Clone)[2]");
        Program.Execute("click " + READY + "BtnStart");
        // With only 5 stamina, start opens the question popup and spends nothing.
        Assert.True(Program.Find("PopUpManager/Question").activeSelf);
        Assert.Equal(5, user.stamina);

        user.AddStamina(10);
        // Stamina is now 15, and a successful start brings it back to 5.
        Program.Execute("click " + READY + "BtnStart");
        string nextScene = GameMannager.nameNextScene;
        // nameNextScene is static, so it is cleared after reading to keep it from leaking into
        // later tests.
        GameMannager.nameNextScene = string.Empty;
        Assert.Equal(5, user.stamina);
        Assert.Equal(1, GameMannager.currentLevelCampaignId);
        Assert.Equal(LevelDifficult.ELITE, GameMannager.levelDifficult);
        Assert.Same(DataController.Instance.shopdataController.listChapterCampaign[0].listLevelsCampaign[1].rewardElite, GameMannager.currentLevelReward);
        Assert.Equal(0, user.CurrentGroup);
        Assert.Equal(2, user.CurrentSkill);
        Assert.Equal("01 SceneGamePlay", nextScene);
        Assert.Equal(StringHelper.NAME_SCENE_LOADING, SceneManager.GetActiveScene().name);
    }
}
