/*
 * Registers a builder for the build-up scene under its hashed scene id. The builder lays out a
 * hidden canvas with a scene manager and back button, then a menu whose content holds one button
 * per zone, and an instance of each zone prefab under that menu. The canvas is switched on only
 * after every field is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// "02 BuildUp": the deck menu, a button per zone and the zones (hero upgrade, battle deck, inventory, tower upgrade).
public static class BuildUpScene
{
    /// <summary>
    /// Zone names share indices with the paths array in Build: button i, its BuildUpElement.index
    /// and zones[i] all refer to the same zone, so both lists must keep the same order and length.
    /// </summary>
    static readonly string[] zoneNames = { "Heroes", "Deck", "Inventory", "Tower" };

    public static void Register()
    {
        SceneManager.RegisterScene(DataConfig.HASH_ID_SCENE[SceneName.BUILD_UP_SCENE], Build);
    }

    static void Build()
    {
        Scenes.EventSystemObject();
        Scenes.ExchangeObject();
        new GameObject("EventBuildUpManager", typeof(EventBuildUpManager));
        // Stays inactive while components are added and wired, so none of them wakes with its
        // fields still empty; it is activated as the last step.
        GameObject canvas = global::Build.Node("Canvas", null);
        canvas.SetActive(false);
        canvas.AddComponent<Canvas>();
        BuildUpSceneManager sceneManager = canvas.AddComponent<BuildUpSceneManager>();
        sceneManager.BackBtn = global::Build.Button("BackBtn", canvas.transform);

        GameObject menu = global::Build.Node("MainDeckMenu", canvas.transform, typeof(MainDeckMenuData), typeof(MainDeckMenuView), typeof(MainDeckMenuController));
        MainDeckMenuView view = menu.GetComponent<MainDeckMenuView>();
        Transform content = global::Build.Node("Content", menu.transform).transform;
        GameObject[] zones = new GameObject[zoneNames.Length];
        string[] paths = { HeroUpgradeZone.PATH, BattleDeckZone.PATH, InventoryZone.PATH, TowerUpgradeZone.PATH };
        for (int i = 0; i < zoneNames.Length; i++)
        {
            BuildUpElement element = global::Build.Button(zoneNames[i], content).gameObject.AddComponent<BuildUpElement>();
            element.index = i;
            global::Build.Set(element, "namer", global::Build.Text("Name", element.transform, zoneNames[i]));
            global::Build.Fill(element);
            // Each zone is instantiated from a prefab loaded by path, so the zone prefabs must
            // already be loadable before this scene is built; every copy starts hidden.
            zones[i] = Object.Instantiate(Resources.Load<GameObject>(paths[i]), menu.transform);
            zones[i].name = zoneNames[i] + "Zone";
            zones[i].SetActive(false);
        }
        global::Build.Set(view, "content", content);
        global::Build.Set(view, "listOfZone", zones);
        global::Build.Set(view, "tittle", global::Build.Text("Tittle", menu.transform, "Build Up").gameObject);
        Button homeBtn = global::Build.Button("HomeBtn", menu.transform);
        homeBtn.gameObject.SetActive(false);
        global::Build.Set(view, "homeBtn", homeBtn);
        global::Build.Set(view, "baseSceneObj", sceneManager);
        canvas.SetActive(true);
    }
}
