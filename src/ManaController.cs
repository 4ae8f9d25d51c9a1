/*
 * Shows the player's mana bar and the upgrade for its maximum. Init copies limits and costs from
 * PlayerController and hooks EventGamePlayManager events: mana changes refresh the bar, max-mana
 * changes refresh the level and cost labels, state changes toggle the upgrade hint, and end of
 * game hides it. The upgrade button only sends a request, and the higher maximum comes back
 * through the max-mana event. The upgrade cost is costUpgradeMana times numberUpgradeMana, read
 * from PlayerController each time it is needed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ManaController : MonoBehaviour
{
    public Image imgFill;
    public Text txtCurrentManaShow;
    public Text txtRequireQuantityUpdateMana;
    public Text txtMaxCurrent;
    public Text txtLevel;
    public Button btUpManaMax;
    public Material materialGray;
    public GameObject objNoteUpgrade;

    private PlayerController playerController;
    private int maxMana;
    private float currentMana;
    private int currentMaxMana;
    private int levelCurrent;
    private int levelMax;
    private bool isInit;
    bool isMax;
    bool isEndGame;

    void Start()
    {

    }

    public void Init(PlayerController playerController)
    {
        isInit = true;
        // This is an assignment rather than an added handler, so only the most recently
        // initialised instance receives mana-text updates.
        EventGamePlayManager.SendUpdateTxtMana = UpdateTxtMana;
        EventGamePlayManager.instance.SendUpdateCurrentMaxMana += UpdateCurrentMaxMana;
        EventGamePlayManager.instance.SendUpdateStateMana += UpdateStateMana;
        EventGamePlayManager.instance.SendRequestEndGame += EndGame;

        btUpManaMax.onClick.AddListener(ClickUpgradeMana);
        this.playerController = playerController;
        this.maxMana = playerController.maxManaAllow;
        currentMaxMana = playerController.currentMaxMana;
        levelCurrent = playerController.numberUpgradeMana;       
        this.currentMana = playerController.currentMana;
        CheckEnableBtUpgradeMaxMana((int)this.currentMana);
        UpdateTxtRequireMana(playerController.costUpgradeMana* playerController.numberUpgradeMana);
        SetTxtMaxManaCurrent(playerController.currentMaxMana);
        UpdateCurrentMaxMana(currentMaxMana, levelCurrent);
        UpdateTxtMana(0);
    }

    void ClickUpgradeMana()
    {
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        // Ignores the click before Init, when current mana is below the cost (cost 10 at upgrade
        // count 3 needs 30), or once the maximum has reached maxManaAllow.
        if (!isInit || currentMana < playerController.costUpgradeMana * playerController.numberUpgradeMana || (currentMaxMana >= maxMana))
        {
            return;
        }
        EventGamePlayManager.instance.SendRequestUpgradeMaxMana();
    }

    void UpdateTxtMana(float quantiy)
    {
        this.currentMana = quantiy;
        // The fill is a fraction of the current maximum, so 12.5 mana of 50 gives 0.25.
        this.imgFill.fillAmount = currentMana / (float)currentMaxMana;
     
     
        this.txtCurrentManaShow.text = quantiy.ToString("F1") + " /" + currentMaxMana.ToString();
    }

    void UpdateCurrentMaxMana(int number, int levelCurrent)
    {
        currentMaxMana = number;
        SetTxtMaxManaCurrent(number);
        UpdateTxtRequireMana(playerController.numberUpgradeMana * playerController.costUpgradeMana);
        txtLevel.text = "LV." + levelCurrent.ToString();
        // isMax latches, so the Max label and the hidden hint are set only once, and
        // CheckEnableBtUpgradeMaxMana keeps the hint hidden from then on.
        if (number >= maxMana && !isMax)
        {
            isMax = true;
            txtLevel.text = "Max";
            objNoteUpgrade.SetActive(false);
        }
    }

    void SetTxtMaxManaCurrent(int number)
    {
        this.txtMaxCurrent.text = "Max: " + number.ToString();     
    }

    void UpdateTxtRequireMana(int number)
    {
        if(currentMaxMana >= maxMana)
        {
            txtRequireQuantityUpdateMana.text = "Max";
        }
        else
        {
            this.txtRequireQuantityUpdateMana.text = number.ToString();
        }
        
    }

    void UpdateStateMana(int number)
    {
        CheckEnableBtUpgradeMaxMana(number);
    }

    void CheckEnableBtUpgradeMaxMana(int number)
    {
        if (isMax || isEndGame)
        {
            objNoteUpgrade.SetActive(false);
            return;
        }
        // The hint shows when the mana passed in covers the next upgrade cost; the isMax and
        // isEndGame check above takes priority.
        if ((number >= playerController.costUpgradeMana * playerController.numberUpgradeMana || currentMaxMana == maxMana))
        {
            objNoteUpgrade.SetActive(true);
        }
        else
        {
            objNoteUpgrade.SetActive(false);
        }
    }

    private void EndGame()
    {
        objNoteUpgrade.SetActive(false);
        // isEndGame is never cleared here, so the hint stays hidden for the rest of this
        // instance's life.
        isEndGame = true;
    }
}
