/*
 * Plays the first campaign level as a new player and follows the tutorial from step to step. Each
 * step clicks or waits and then checks the start of the NPC bubble text. The test checks that time
 * is frozen while the player must act and that tutorialLevel0 is saved only after the last step. A
 * second play must then skip the tutorial and start the game at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    const string TUT = "CanvasTutorial(Clone)/";

    /// <summary>
    /// Sets the static level choice that the level-select screen would normally fill in, then loads
    /// gameplay through the loading scene.
    /// </summary>
    static void Play()
    {
        GameMannager.currentLevelCampaignId = 0;
        GameMannager.levelDifficult = LevelDifficult.NORMAL;
        GameMannager.currentLevelReward = DataController.Instance.shopdataController.GetChapterByIdLvl(0).GetLvlById(0).rewardNormal;
        GameMannager.LoadSceneWithLoading(GameMannager.nameSceneGamePlay);
        Program.Execute("wait 2.5");
    }

    static void Step(string command, string seconds, string text)
    {
        Program.Execute(command);
        Program.Execute("wait " + seconds);
        Assert.StartsWith(text, Npc());
    }

    /// <summary>
    /// Throws ArgumentException once the bubble is gone, which the test uses to detect that the
    /// tutorial dialogue has closed.
    /// </summary>
    static string Npc() => Program.Find(TUT + "NPC/Bubble/TxtNPC").GetComponent<Text>().text;

    [Fact]
    public void NewPlayerGoesThroughEveryStepOfTheFirstLevelOnce()
    {
        PlayerPrefs.DeleteAll();
        Program.Start();
        Play();
        Assert.StartsWith("Tap on a unit icon", Npc());
        Step("click " + TUT + "MaskWhite/BtnTutorial", "1", "Summoning costs Mana");
        Step("click " + TUT + "MaskWhite/BtnTutorial", "6", "Your unit is ready to be summoned");
        // Time stays frozen until the highlighted card is played.
        Assert.Equal(0f, Time.timeScale);
        Step("click CanvasBattle/Cards/Card3", "6", "Your unit is ready to make the special move");
        Program.Execute("click " + TUT + "MaskWhite/BtnTutorial");
        Assert.Throws<ArgumentException>(() => Npc());
        Program.Execute("click SceneCampaign/Hit(Clone)");
        Step("wait 10", "0", "Tap the icon upgrade your base");
        // The tutorial is not saved as done until the base skill step is finished.
        Assert.Equal(0, PlayerPrefs.GetInt("tutorialLevel0"));
        Step("click CanvasBattle/Mana/BtnUpMana", "2", "Tap the icon to use base's special skill");
        Program.Execute("click CanvasBattle/MagicSkill/BtnSkill");
        Program.Execute("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("tutorialLevel0"));
        // Finishing the last step saves the flag, restores normal time and removes the pointing
        // hand.
        Assert.Equal(1f, Time.timeScale);
        Assert.Throws<ArgumentException>(() => Program.Find(TUT + "Hand"));

        Play();
        // With tutorialLevel0 saved, no tutorial canvas is created and the player controller
        // starts the game directly.
        Assert.Throws<ArgumentException>(() => Program.Find("CanvasTutorial(Clone)"));
        Assert.True(SceneGameController.instance.listPlayerController[0].isStartGame);
    }
}
