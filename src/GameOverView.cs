/*
 * End-of-level panel. OpenPanel shows the win or lose variant, SetDataWin fills the reward texts
 * and ShowAnimStar lights the earned stars. The three buttons play the button sound and invoke the
 * matching gameplay event. Init must run once to attach the button listeners.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class GameOverView : MonoBehaviour
{
    [SerializeField] GameObject objWin;
    [SerializeField] GameObject objLose;
    [SerializeField] List<GameObject> listStar = new List<GameObject>();
    [SerializeField] Text txtCoin;
    [SerializeField] Text txtExp;
    [SerializeField] Text txtDiamond;
    [SerializeField] Text txtReward;
    [SerializeField] Button btnNext;
    [SerializeField] Button btnRestart;
    [SerializeField] Button btnMenu;

    /// <summary>
    /// Each call adds the listeners again, so a second call makes every click fire twice.
    /// </summary>
    public void Init()
    {
        btnNext.onClick.AddListener(OnClickNext);
        btnRestart.onClick.AddListener(OnClickRestart);
        btnMenu.onClick.AddListener(OnClickMenu);
    }

    public void SetDataWin(RewardCampaign rewarder, List<bool> listCard, List<bool> listEquip, int numberStar, bool isAllowReceivedDiamond)
    {
        // Without a reward, the texts keep their previous values.
        if (rewarder == null)
        {
            return;
        }
        txtCoin.text = rewarder.quantityCoin.ToString();
        txtExp.text = rewarder.quantityExp.ToString();
        // When diamonds are not allowed, the text shows 0 instead of the reward amount.
        txtDiamond.text = isAllowReceivedDiamond ? rewarder.quantityDiamond.ToString() : "0";
        StringBuilder reward = new StringBuilder();
        AddReward(reward, "Card", rewarder.listCards, listCard);
        AddReward(reward, "Item", rewarder.listItems, listEquip);
        txtReward.text = reward.ToString();
    }

    private void AddReward(StringBuilder reward, string name, List<ItemReward> listReward, List<bool> listShow)
    {
        // Rewards and show flags pair by index, and a reward with a false flag is left out; card
        // id 3 with quantity 2 and a true flag appends "Card 3 x2 ".
        for (int i = 0; i < listReward.Count && i < listShow.Count; i++)
        {
            if (listShow[i])
            {
                reward.Append(name).Append(' ').Append(listReward[i].id).Append(" x").Append(listReward[i].quantity).Append(' ');
            }
        }
    }

    public void SetInteractiveNext(bool isInteractive)
    {
        btnNext.interactable = isInteractive;
    }

    public void OpenPanel(bool isWin)
    {
        gameObject.SetActive(true);
        objWin.SetActive(isWin);
        objLose.SetActive(!isWin);
    }

    public void ShowAnimStar(int numberStar)
    {
        for (int i = 0; i < listStar.Count; i++)
        {
            // Stars with an index below numberStar are shown, so numberStar 2 lights the first
            // two.
            listStar[i].SetActive(i < numberStar);
        }
        GameMannager.isWillShowAnim = false;
    }

    private void OnClickNext()
    {
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        // The event is invoked without a null check, so a handler must be subscribed before the
        // click.
        EventGamePlayManager.instance.SendNextLevel();
    }

    private void OnClickRestart()
    {
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        EventGamePlayManager.instance.SendReloadLevel();
    }

    private void OnClickMenu()
    {
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        EventGamePlayManager.instance.SendGoToMainMenu();
    }
}
