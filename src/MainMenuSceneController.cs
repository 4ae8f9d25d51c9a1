/*
 * Runs the main menu scene. Awake subscribes click handlers to the main menu event manager, resets
 * the day config and refreshes the canvas. Start shows the daily login popups when a new day is
 * detected, plays lobby music and grants the daily pack. Each click handler creates its prefab on
 * first use, keeps the instance in a field and only reactivates it later. Opening the campaign
 * hides the lobby, and the level selector's hide event brings the lobby back.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class MainMenuSceneController : MonoBehaviour
{
    [SerializeField] GameObject levelSelectInstance;
    [SerializeField] GameObject dailyObj;
    [SerializeField] GameObject beginDailyObject;
    [SerializeField] GameObject openChestObj;
    [SerializeField] GameObject lobbyObj;
    [SerializeField] GameObject marketObjInstance;
    [SerializeField] GameObject starterPackInstance;
    [SerializeField] GameObject dailyQuestInstance;
    [SerializeField] GameObject processQuestInstance;

    private GameObject levelSelector;
    private GameObject marketObject;
    private GameObject openChest;
    private GameObject starterPack;
    private GameObject dailyQuest;
    private GameObject processQuest;

    private void Awake()
    {
        EventMainMenuManager.instance.delegateOnClickedLevelCampaign += OnClickLevelCampaign;
        EventMainMenuManager.instance.delegateOnClickMarket += OnClickMarket;
        EventMainMenuManager.instance.delegateOnClickOpenChest += OnClickOpenChest;
        EventMainMenuManager.instance.delegateOnClickGoToStarterPack += OnClickStarterPack;
        EventMainMenuManager.instance.delegateOnClickGoToDailyQuest += OnClickDailyQuest;
        EventMainMenuManager.instance.delegateOnClickGoToProcessQuest += OnClickProcessQuest;
        PlayerPrefManager.ResetDayConfig();
        DataController.Instance.UpdateCanvas();
    }

    private void OnClickLevelCampaign()
    {
        // The first click instantiates the prefab, and later clicks reuse the kept instance.
        if (levelSelector == null) levelSelector = Instantiate(levelSelectInstance);
        levelSelector.SetActive(true);
        lobbyObj.SetActive(false);
        // Removing before adding leaves exactly one OpenLobby subscription, however many times the
        // campaign is opened.
        levelSelector.GetComponent<BackObj>().delegateOnThisPopUpHide -= OpenLobby;
        levelSelector.GetComponent<BackObj>().delegateOnThisPopUpHide += OpenLobby;
    }

    private void OnClickMarket()
    {
        if (marketObject == null) marketObject = Instantiate(marketObjInstance);
        marketObject.SetActive(true);
    }

    private void OnClickOpenChest()
    {
        if (openChest == null)
            openChest = Instantiate(openChestObj);
        openChest.SetActive(true);
    }

    private void OpenLobby()
    {
        // Unity's == null is also true for a destroyed object, so a lobby destroyed with the scene
        // is skipped here.
        if (lobbyObj == null) return;
        lobbyObj.SetActive(true);
        // The canvas is refreshed again because values may have changed while the level selector
        // was open.
        DataController.Instance.UpdateCanvas();
    }

    private void OnClickStarterPack()
    {
        if (starterPack == null)
            starterPack = Instantiate(starterPackInstance);
        starterPack.SetActive(true);
    }

    private void OnClickDailyQuest()
    {
        if (dailyQuest == null)
            dailyQuest = Instantiate(dailyQuestInstance);
        dailyQuest.SetActive(true);
    }

    private void OnClickProcessQuest()
    {
        if (processQuest == null)
            processQuest = Instantiate(processQuestInstance);
        processQuest.SetActive(true);
    }

    private void Start()
    {
        // The daily popup and its resets run only when IsNewDayLogin reports a new day for this
        // key. Random.Range with ints excludes the upper bound, so the reward index is 0 to 4.
        if (GameMannager.IsNewDayLogin("DailyLoginNewDay"))
        {
            Instantiate(dailyObj);
            PlayerPrefs.SetInt("SpecialShowToday", 0);
            PlayerPrefs.SetInt(StringHelper.TODAY_INDEX_CARD_VIDEO_REWARD, Random.Range(0, 5));
        }
        // The beginner popup has its own key. It also needs fewer than 7 logged days and at most
        // 14 days since the first day.
        if (GameMannager.IsNewDayLogin("BeginDailyLoginNewDay")
            && PlayerPrefs.GetInt("BeginDailyLoginDayLog", 0) < 7
            && GameMannager.GetDayPlayFromFirstDay() <= 14)
            Instantiate(beginDailyObject);

        AudioAssistant.instance.PlayMusic("Lobby");

        InAppShop.instance.RewardDailyPack();
    }
}
