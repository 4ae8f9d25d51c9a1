/*
 * Shows one campaign level where an item can be found. SetData looks up the level by chapter and
 * level index and labels it with its difficulty. It tints the button bright if the player has at
 * least one star on it. A click on a passed level asks whether to go there; GoToLevel then spends
 * stamina, stores the level choice on GameMannager and loads the gameplay scene. Unpassed levels
 * only show a notice.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelAccquireElement : MonoBehaviour
{
    [SerializeField] private Text levelName;
    [SerializeField] private Image normalObject;
    [SerializeField] private Sprite sprNormal;
    [SerializeField] private Sprite sprElite;
    private Int2 indexThisLevel;
    private LevelDifficult levelDiff;
    private Button btnClicker;
    [SerializeField] private Image imgClicker;
    private bool isPassThisLevel;
    /// <summary>
    /// Tint for a passed level; the color below is for a level not yet passed.
    /// </summary>
    private Color clickNormalColor = new Color(0.84f, 0.47f, 0f, 1.0f);
    private Color ckickFadeColor = new Color(0.4f, 0.2f, 0f, 1.0f);
    private void Awake()
    {
        btnClicker = GetComponent<Button>();
        btnClicker.onClick.AddListener(OnClickBtn);
    }
    public void SetData(LevelElementData levelElement)
    {
        int itemID = FindObjectOfType<UpgradeController>().GetCurrentItemID();
        DataController dat = DataController.Instance;
        this.indexThisLevel = levelElement.indexLevel;
        this.levelDiff = levelElement.levelDiff;

        // The indexes are shown one-based. Example: indexLevel (0, 2) with NORMAL gives "Level : 1
        // - 3 NORMAL".
        levelName.text = string.Format("Level : {0} - {1} {2}", indexThisLevel.x + 1, indexThisLevel.y + 1, levelDiff);
        normalObject.sprite = levelDiff == LevelDifficult.NORMAL ? sprNormal : sprElite;
        LevelCampaign levelCampaign = dat.shopdataController.listChapterCampaign[indexThisLevel.x].listLevelsCampaign[indexThisLevel.y];
        // A level counts as passed when the star count stored under its id and difficulty is above
        // zero.
        isPassThisLevel = dat.userController.GetStarLevel(StringHelper.keyLevelId(levelCampaign.id, levelDiff)) > 0;
        imgClicker.color = isPassThisLevel ? clickNormalColor : ckickFadeColor;
        this.gameObject.SetActive(true);
    }
    private void OnClickBtn()
    {
        if (isPassThisLevel)
        {
            PopUpManager.instance.ShowAskQuestion("Find Item", "Go To this level to find item?", GoToLevel, null);
        }
        else
        {
            PopUpManager.instance.ShowComfirm("Opp!", "You're not pass this level !!", null);
        }

    }

    void GoToLevel()
    {

        DataController data = DataController.Instance;
        LevelCampaign levelCampaign = data.shopdataController.listChapterCampaign[indexThisLevel.x].listLevelsCampaign[indexThisLevel.y];
        // The reward's quantityExp is used as the stamina cost of entering the level.
        RewardCampaign rw = levelCampaign.GetReward(levelDiff);
        // Example: with 4 stamina and a cost of 6, the exchange prompt opens and no stamina is
        // spent.
        if (data.userController.stamina < rw.quantityExp)
        {
            PopUpManager.instance.AskForExchangeStamina();
            return;
        }
        else
        {
            data.userController.AddStamina(-rw.quantityExp);
            // These static fields are set before loading, so the gameplay scene can read which
            // level, reward and difficulty to run.
            GameMannager.currentLevelCampaignId = levelCampaign.id;
            GameMannager.currentLevelReward = rw;
            GameMannager.levelDifficult = this.levelDiff;
            GameMannager.LoadSceneWithLoading(DataConfig.HASH_ID_SCENE[SceneName.GAME_PLAY_SCENE]);
        }
    }
}
