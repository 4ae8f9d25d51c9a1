/*
 * Builds the main menu scene from code. Every scene root comes from Root inactive and is fully
 * wired while still inactive. Build activates them at the end in a fixed order: services first,
 * then the exchange object, then the lobby canvas, then DataManager. Unity runs Awake and OnEnable
 * only once an object becomes active, so all fields set through Build.Set and JsonUtility are in
 * place before these scripts start. Lobby buttons get persistent listeners to EventMainMenuManager
 * methods by name, and notice components get a hidden Badge child.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// The lobby scene "00 MainMenu": the persistent services, the top bar, the lobby buttons, badges, video button and cross-promotion tile.
public static class LobbyScene
{
    public static void Build()
    {
        Scenes.EventSystemObject();
        GameObject events = Root("EventMainMenuManager", typeof(EventMainMenuManager));
        GameObject data = DataControllerObject();
        GameObject audio = Root("AudioAssistant", typeof(AudioAssistant));
        GameObject popUp = PopUpManagerObject();
        GameObject shop = Root("InAppShop", typeof(InAppShop));
        // The shop's fields are overwritten from the InAppShop JSON text asset while its root is
        // still inactive.
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("InAppShop").text, shop.GetComponent<InAppShop>());
        // The lobby canvas must exist before DataManager, whose appInfoItem is looked up inside it
        // below.
        GameObject lobby = LobbyCanvas(events.GetComponent<EventMainMenuManager>());
        GameObject moreGame = Root("DataManager", typeof(DataManager));
        // MOREGAMES_URL overrides the more-games source; when it is unset or empty, the value is a
        // file URI for Resources/MoreGames/apps.json under the application's base directory.
        string url = Environment.GetEnvironmentVariable("MOREGAMES_URL");
        global::Build.Set(moreGame.GetComponent<DataManager>(), "urlMoreGame", string.IsNullOrEmpty(url)
            ? new Uri(Path.Combine(AppContext.BaseDirectory, "Resources", "MoreGames", "apps.json")).AbsoluteUri : url);
        // The path must match the Lobby node and MoreGame tile names built in LobbyCanvas;
        // otherwise Find returns null and GetComponent on it throws.
        global::Build.Set(moreGame.GetComponent<DataManager>(), "appInfoItem", lobby.transform.Find("Lobby/MoreGame").GetComponent<AppInfoItem>());

        // The services are activated first, in this array's order.
        foreach (GameObject root in new[] { events, data, audio, popUp, shop })
            root.SetActive(true);
        Scenes.ExchangeObject();
        // The lobby canvas and then DataManager are activated last, so both start after the
        // services and the exchange object.
        lobby.SetActive(true);
        moreGame.SetActive(true);
    }

    // A scene root built inactive, so that its scripts wake up in the order the scene's execution order gives.
    static GameObject Root(string name, params Type[] components)
    {
        GameObject root = global::Build.Node(name, null);
        root.SetActive(false);
        foreach (Type component in components)
            root.AddComponent(component);
        return root;
    }

    static GameObject DataControllerObject()
    {
        // The level-up prefab path loaded here is the one LevelUpScreen registers.
        GameObject root = Root("DataController", typeof(Canvas), typeof(DataController));
        DataController data = root.GetComponent<DataController>();
        Transform topBar = global::Build.Node("TopBar", root.transform).transform;
        global::Build.Set(data, "txtCoin", global::Build.Text("TxtCoin", topBar));
        global::Build.Set(data, "txtGem", global::Build.Text("TxtGem", topBar));
        global::Build.Set(data, "txtStamina", global::Build.Text("TxtStamina", topBar));
        global::Build.Set(data, "txtLevel", global::Build.Text("TxtLevel", topBar));
        global::Build.Set(data, "levelUpShowPrefab", Resources.Load<GameObject>("Prefabs/UI/LevelUpShow"));
        global::Build.Set(data, "ratePopUpPrefab", Resources.Load<GameObject>("Prefabs/UI/RatePopUp"));
        global::Build.Set(data, "specialOfferPrefab", Resources.Load<GameObject>("Prefabs/UI/SpecialOffer"));
        return root;
    }

    static GameObject PopUpManagerObject()
    {
        GameObject root = Root("PopUpManager", typeof(Canvas), typeof(PopUpManager));
        PopUpManager popUp = root.GetComponent<PopUpManager>();
        // Confirm gets one OK button; Question gets Yes and No.
        GameObject confirm = global::Build.Node("Confirm", root.transform);
        global::Build.Set(popUp, "confirmPopUp", confirm);
        global::Build.Set(popUp, "txtConfirmTitle", global::Build.Text("TxtTitle", confirm.transform));
        global::Build.Set(popUp, "txtConfirmContent", global::Build.Text("TxtContent", confirm.transform));
        global::Build.Set(popUp, "btnConfirmOk", global::Build.Button("BtnOk", confirm.transform));
        GameObject question = global::Build.Node("Question", root.transform);
        global::Build.Set(popUp, "questionPopUp", question);
        global::Build.Set(popUp, "txtQuestionTitle", global::Build.Text("TxtTitle", question.transform));
        global::Build.Set(popUp, "txtQuestionContent", global::Build.Text("TxtContent", question.transform));
        global::Build.Set(popUp, "btnYes", global::Build.Button("BtnYes", question.transform));
        global::Build.Set(popUp, "btnNo", global::Build.Button("BtnNo", question.transform));
        return root;
    }

    static GameObject LobbyCanvas(EventMainMenuManager events)
    {
        GameObject root = Root("Canvas", typeof(Canvas), typeof(MainMenuSceneController));
        MainMenuSceneController menu = root.GetComponent<MainMenuSceneController>();
        Transform lobby = global::Build.Node("Lobby", root.transform).transform;
        global::Build.Set(menu, "lobbyObj", lobby.gameObject);
        // These are prefabs loaded from Resources, not instances in the scene.
        global::Build.Set(menu, "dailyObj", Resources.Load<GameObject>("Prefabs/UI/Daily"));
        global::Build.Set(menu, "beginDailyObject", Resources.Load<GameObject>("Prefabs/UI/BeginDaily"));
        global::Build.Set(menu, "levelSelectInstance", Resources.Load<GameObject>("Prefabs/UI/LevelSelect"));
        global::Build.Set(menu, "openChestObj", Resources.Load<GameObject>("Prefabs/UI/OpenChest"));
        global::Build.Set(menu, "starterPackInstance", Resources.Load<GameObject>("Prefabs/UI/StarterPack"));
        global::Build.Set(menu, "dailyQuestInstance", Resources.Load<GameObject>("Prefabs/UI/DailyQuest"));
        global::Build.Set(menu, "processQuestInstance", Resources.Load<GameObject>("Prefabs/UI/ProcessQuest"));

        // Each method string must name an existing method on EventMainMenuManager, since the
        // listener is bound by name.
        EventButton("BtnCampaign", lobby, events, "OnClickLevelCampaign");
        // The market notice's field is objectNotice, while the other notices use noticeObject;
        // ButtonObject and OpenShop are added to the button before ShopNotice.
        Badge(global::Build.Button("BtnMarket", lobby), typeof(ShopNotice), "objectNotice", typeof(ButtonObject), typeof(OpenShop));
        Badge(EventButton("BtnChest", lobby, events, "OnClickOpenChest"), typeof(OpenChestNotice), "noticeObject", typeof(ButtonObject));
        EventButton("BtnStarterPack", lobby, events, "OnClickGoToStarterPack");
        Badge(EventButton("BtnDailyQuest", lobby, events, "OnClickGoToDailyQuest"), typeof(DailyQuestNotification), "noticeObject");
        EventButton("BtnProcessQuest", lobby, events, "OnClickGoToProcessQuest");
        global::Build.Button("BtnShop", lobby).gameObject.AddComponent<OpenShop>();
        // One shared action: the build-up, heroes and tower buttons all call LoadSceneWithLoading
        // with the build-up scene's entry in DataConfig.HASH_ID_SCENE.
        Action buildUp = () => GameMannager.LoadSceneWithLoading(DataConfig.HASH_ID_SCENE[SceneName.BUILD_UP_SCENE]);
        Badge(global::Build.Button("BtnBuildUp", lobby, buildUp), typeof(BuildUpNotice), "noticeObject");
        Badge(global::Build.Button("BtnHeroes", lobby, buildUp), typeof(HeroesUpgradeNotice), "noticeObject");
        Badge(global::Build.Button("BtnTower", lobby, buildUp), typeof(TowerUpNotice), "noticeObject");

        Button video = global::Build.Button("BtnVideo", lobby);
        global::Build.Set(video.gameObject.AddComponent<LobbyVideoRewardButton>(), "txtShowTime", global::Build.Text("TxtTime", video.transform));

        GameObject tile = global::Build.Node("MoreGame", lobby, typeof(AppInfoItem));
        AppInfoItem appInfo = tile.GetComponent<AppInfoItem>();
        global::Build.Set(appInfo, "Icon", global::Build.Add<RawImage>("Icon", tile.transform));
        appInfo.Name = global::Build.Text("Name", tile.transform);
        global::Build.Button("BtnOpen", tile.transform).onClick.AddPersistentListener(appInfo, "OnOpenButtonClick");
        // The tile starts hidden and is handed to DataManager as appInfoItem in Build.
        tile.SetActive(false);

        // Instantiate appends (Clone) to the name, so the name is reset to NewHeroPack.
        UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/NewHeroPack"), lobby).name = "NewHeroPack";
        return root;
    }

    static Button EventButton(string name, Transform parent, EventMainMenuManager events, string method)
    {
        Button button = global::Build.Button(name, parent);
        button.onClick.AddPersistentListener(events, method);
        return button;
    }

    /// <summary>
    /// Adds the extra components first, then a hidden Badge child, then the notice component. The
    /// notice's field named by field is then set to the badge; AddComponent with a Type returns the
    /// new component for Build.Set.
    /// </summary>
    static void Badge(Button button, Type notice, string field, params Type[] more)
    {
        foreach (Type component in more)
            button.gameObject.AddComponent(component);
        GameObject badge = global::Build.Node("Badge", button.transform);
        badge.SetActive(false);
        global::Build.Set(button.gameObject.AddComponent(notice), field, badge);
    }
}
