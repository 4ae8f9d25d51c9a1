/*
 * Drives the end-of-level screen. Game code calls OpenWinPanel or OpenLosePanel, which play a
 * sound and fill GameOverView, while Next, Restart and main-menu requests arrive as
 * EventGamePlayManager events subscribed in Awake. Next and Restart both charge the level's
 * quantityExp from the user's stamina before loading a scene, and open the stamina-exchange popup
 * instead when stamina is short; going to the main menu charges nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverController : MonoBehaviour
{
    private GameOverView gameOverView;
    const string mainMenuSceneName = "00 MainMenu";
    
    private void Awake()
    {
        gameOverView = GetComponent<GameOverView>();
        EventGamePlayManager.instance.SendNextLevel += OnClickNext;
        EventGamePlayManager.instance.SendReloadLevel += OnClickRestart;
        EventGamePlayManager.instance.SendGoToMainMenu += OnClickGoToMainMenu;
        gameOverView.Init();
    }

    public void OpenWinPanel(int numberStar, RewardCampaign rewarder, List<bool> listCard, List<bool> listEquip,
        bool allowGoNext, bool isAllowReceivedDiamond)
    {
        OpenGameOver(true,numberStar);
        AudioAssistant.Shot(StringHelper.WIN);
        gameOverView.SetDataWin(rewarder, listCard, listEquip,numberStar, isAllowReceivedDiamond);
        gameOverView.SetInteractiveNext(allowGoNext);
    }

    public void OpenLosePanel()
    {
        AudioAssistant.Shot(StringHelper.LOSE);
        OpenGameOver(false,0);
    }

    private void OpenGameOver(bool setWin, int numberStar)
    {
        gameOverView.OpenPanel(setWin);
        gameOverView.ShowAnimStar(numberStar);
    }

    void OnClickNext()
    {
        // The next level's reward is read for the current difficulty, and its quantityExp is the
        // stamina cost: a cost of 5 with 3 stamina left opens the exchange popup and changes
        // nothing else.
        int nextIdLevelCampaign = GameMannager.currentLevelCampaignId + 1;
        ChapterCampaign chapter = DataController.Instance.shopdataController.GetChapterByIdLvl(nextIdLevelCampaign);
        RewardCampaign reward = chapter.GetLvlById(nextIdLevelCampaign).GetReward(GameMannager.levelDifficult);

        int staminaRemain = DataController.Instance.userController.stamina;

        if (reward.quantityExp > staminaRemain)
        {
            PopUpManager.instance.AskForExchangeStamina();
            return;
        }
        // subtract stamina
        DataController.Instance.userController.AddStamina(-reward.quantityExp);
        // Stamina is already spent at this point. Storing the new id and reward in GameMannager
        // before the reload lets the same scene rebuild as the next level, and lets Restart later
        // charge this reward's cost.
        GameMannager.currentLevelCampaignId = nextIdLevelCampaign;
        GameMannager.currentLevelReward = reward;
        GameMannager.LoadSceneWithLoading(SceneManager.GetActiveScene().name);
    }

    void OnClickGoToMainMenu()
    {
        GameMannager.LoadSceneWithLoading(GameOverController.mainMenuSceneName);
    }

    void OnClickRestart()
    {
        int staminaRemain = DataController.Instance.userController.stamina;

        // Replaying charges the reward stored when the current level was entered, with the same
        // stamina check as OnClickNext.
        if (GameMannager.currentLevelReward.quantityExp > staminaRemain)
        {
            PopUpManager.instance.AskForExchangeStamina();
            return;
        }
        // subtract stamina
        DataController.Instance.userController.AddStamina(-GameMannager.currentLevelReward.quantityExp);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
