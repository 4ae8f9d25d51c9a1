using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

// Builds each scene's objects and prefabs in code, as the scene files would hold them.
public static class Scenes
{
    // Builds the prefabs (registered with Resources by path) and registers the scene builders.
    public static void Register()
    {
        SceneManager.RegisterScene(StringHelper.NAME_SCENE_LOADING, LoadingScene.Build);
        SceneManager.RegisterScene(DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE], LobbyScene.Build);
        BeginDailyScreen.Register();
        DailyScreen.Register();
        RatePopUpScreen.Register();
        LevelUpScreen.Register();
        HeroUpgradeZone.Register();
        BattleDeckZone.Register();
        InventoryZone.Register();
        TowerUpgradeZone.Register();
        BuildUpScene.Register();
        GemShopScreen.Register();
        ExchangeScreen.Register();
        StarterPackScreen.Register();
        SpecialOfferScreen.Register();
        NewHeroPackScreen.Register();
        DailyQuestScreen.Register();
        ProcessQuestScreen.Register();
        OpenChestScreen.Register();
        LevelSelectScreen.Register();
        HeroPrefabs.Register();
        GameScene.Register();
        TutorialCanvas.Register();
    }

    public static void LoadFirst()
    {
        SceneManager.LoadScene(StringHelper.NAME_SCENE_LOADING);
    }

    // Every scene holds an EventSystem, as a Unity scene with UI does.
    public static GameObject EventSystemObject()
    {
        return new GameObject("EventSystem", typeof(EventSystem));
    }

    // The gem exchange popup that the lobby, build-up and battle scenes each hold, for PopUpManager's exchange questions.
    public static void ExchangeObject()
    {
        Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/Exchange")).name = "Exchange";
    }
}
