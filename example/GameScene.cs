/*
 * Registers a builder for the campaign battle scene and builds the prefabs that scene loads. These
 * are two towers that differ only in spawn direction, a map whose ground carries the platform tag,
 * three skill builders, the fire bull and the damage text. Build creates the event system, the
 * exchange object and the camera, then a hidden SceneCampaign root. The root is wired to the
 * camera boundaries, level data, map holder, player nodes, tutorial finger and battle canvas
 * before it is switched on. BattleCanvas assembles the canvas from small helpers, each returning
 * the component the UI controller keeps. The pause menu is given the pause button's own image.
 */
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The campaign battle scene "01 SceneGamePlay": camera, SceneCampaignController with its two player objects, map holder,
// the battle canvas (cards, mana, spell, timer, tower hp, pause, game over); and the tower, map, spell and damage-text prefabs.
public static class GameScene
{
    public static void Register()
    {
        SceneManager.RegisterScene(DataConfig.HASH_ID_SCENE[SceneName.GAME_PLAY_SCENE], Build);
        // The second argument becomes the x of each tower's PointSpawn, so Tower0 spawns one unit
        // toward +x and Tower1 one unit toward -x.
        TowerPrefab("Prefabs/Towers/Tower0", 1);
        TowerPrefab("Prefabs/Towers/Tower1", -1);
        GameObject map = global::Build.Prefab("Prefabs/Maps/Map0");
        GameObject ground = global::Build.Node("Ground", map.transform, typeof(BoxCollider2D));
        // The ground is a 200 by 2 box centred at (20, -1), so it spans x from -80 to 120 and its
        // top face lies at y = 0.
        ground.tag = StringHelper.TAG_FLATFORM;
        ground.GetComponent<BoxCollider2D>().size = new Vector2(200, 2);
        ground.transform.localPosition = new Vector3(20, -1, 0);
        global::Build.Prefab("Prefabs/SkillBuilders/SkillFire", typeof(SkillFireBuilder));
        global::Build.Prefab("Prefabs/SkillBuilders/SkillCharge", typeof(ChargeSkillBuilder));
        global::Build.Prefab("Prefabs/SkillBuilders/SkillRecovery", typeof(RecoverySkillBuilder));
        FireBullPrefab("Prefabs/ObjInGame/Obj1");
        // The damage text prefab is built here so that BattleCanvas can later load it from the
        // same path for UIShowTakeHpController.
        GameObject text = global::Build.Prefab("Prefabs/UI/TextTakeDamage", typeof(ElementShowTakeHP));
        text.GetComponent<ElementShowTakeHP>().txtHp = global::Build.Text("TxtHp", text.transform);
    }

    // A tower: TowerController with its spawn point (dirSpawn: the side its heroes come out), shield and hit box, on a placeholder skeleton.
    static void TowerPrefab(string path, float dirSpawn)
    {
        // The 2 by 3 box is raised by half its height, so it spans y from 0 to 3 and stands on the
        // tower's origin.
        GameObject tower = global::Build.Prefab(path, typeof(BoxCollider2D), typeof(SkeletonAnimation), typeof(AniController), typeof(TowerController));
        tower.tag = StringHelper.TAG_TOWER;
        BoxCollider2D box = tower.GetComponent<BoxCollider2D>();
        box.size = new Vector2(2, 3);
        box.offset = new Vector2(0, 1.5f);
        SkeletonAnimation skeleton = tower.GetComponent<SkeletonAnimation>();
        skeleton.skeletonDataAsset = HeroPrefabs.SkeletonData("Spine/Towers/Tower");
        tower.GetComponent<AniController>().aniSkeleton = skeleton;
        TowerController controller = tower.GetComponent<TowerController>();
        controller.pointSpawn = HeroPrefabs.Point("PointSpawn", tower.transform, dirSpawn, 0);
        controller.objShield = global::Build.Node("Shield", tower.transform);
        controller.objShield.SetActive(false);
    }

    // The fire bull that SkillFire sends (listObjIngame 1): a kinematic trigger body running on its placeholder skeleton.
    static void FireBullPrefab(string path)
    {
        GameObject bull = global::Build.Prefab(path, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SkeletonAnimation), typeof(AniController), typeof(WeaponSkillFireBuilder));
        // Kinematic, so gravity and collisions do not move the bull; it moves only when its code
        // moves it.
        bull.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        BoxCollider2D box = bull.GetComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(1.5f, 1);
        // The 1.5 by 1 box is lifted by half its height, so its bottom edge sits on the bull's
        // origin.
        box.offset = new Vector2(0, 0.5f);
        WeaponSkillFireBuilder weapon = bull.GetComponent<WeaponSkillFireBuilder>();
        weapon.box2d = box;
        weapon.aniController = bull.GetComponent<AniController>();
        weapon.aniController.aniSkeleton = bull.GetComponent<SkeletonAnimation>();
        weapon.aniController.aniSkeleton.skeletonDataAsset = HeroPrefabs.SkeletonData("Spine/ObjInGame/FireBull");
    }

    public static void Build()
    {
        Scenes.EventSystemObject();
        Scenes.ExchangeObject();
        GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(ProCamera2D), typeof(ProCamera2DNumericBoundaries), typeof(CameraController));
        camera.tag = "MainCamera";

        // The root stays inactive until every field of SceneCampaignController is set, so its
        // components do not wake with empty references.
        GameObject root = new GameObject("SceneCampaign");
        root.SetActive(false);
        SceneCampaignController scene = root.AddComponent<SceneCampaignController>();
        // The level design asset is loaded from Resources rather than built here, so it must
        // already exist there.
        scene.dataLevelsDesign = Resources.Load<DataLevelDesignController>("DataLevelDesign");
        scene.controllerCamaraZone = camera.GetComponent<ProCamera2DNumericBoundaries>();
        scene.posTowerMine = global::Build.Node("PosTowerMine", root.transform).transform;
        scene.parentMap = global::Build.Node("Map", root.transform).transform;
        // The LimitBox object hosts the map controller and also supplies its boxLimit, so boxLimit
        // is the trigger collider on the controller's own object.
        GameObject limit = global::Build.Node("LimitBox", root.transform, typeof(BoxCollider2D), typeof(MapController));
        limit.GetComponent<BoxCollider2D>().isTrigger = true;
        scene.mapController = limit.GetComponent<MapController>();
        scene.mapController.boxLimit = limit.GetComponent<BoxCollider2D>();
        scene.listObjPlayer = new List<GameObject> { global::Build.Node("Player0", root.transform), global::Build.Node("Player1", root.transform) };
        GameObject finger = global::Build.Node("FakeFinger", root.transform, typeof(FakeFingerController));
        scene.fakeFingerController = finger.GetComponent<FakeFingerController>();
        scene.fakeFingerController.objFinger = global::Build.Node("Finger", finger.transform);
        scene.uiBattleController = BattleCanvas();
        root.SetActive(true);
    }

    static UIBattlerController BattleCanvas()
    {
        // Built with no parent, so the battle canvas is a root object of its own and is not held
        // inactive with SceneCampaign while that root is wired.
        GameObject canvas = global::Build.Node("CanvasBattle", null, typeof(Canvas), typeof(UIBattlerController));
        UIBattlerController ui = canvas.GetComponent<UIBattlerController>();
        Transform cards = global::Build.Node("Cards", canvas.transform).transform;
        // Six cards, Card0 to Card5, are appended to listElementCardBattle rather than assigned,
        // so the controller must create that list before this runs.
        for (int i = 0; i < 6; i++)
            ui.listElementCardBattle.Add(Card("Card" + i, cards));
        ui.uiManaController = Mana(canvas.transform);
        ui.uiMagicSkillController = MagicSkill(canvas.transform);
        ui.txtTime = global::Build.Text("TxtTime", canvas.transform);
        // Each hp text is made under its own info panel, so index i of listInfoTower and index i
        // of listTxtHpTower describe the same tower.
        for (int i = 0; i < 2; i++)
        {
            UIElementInfoPlayer info = global::Build.Fill(global::Build.Add<UIElementInfoPlayer>("InfoTower" + i, canvas.transform));
            ui.listInfoTower.Add(info);
            ui.listTxtHpTower.Add(global::Build.Text("TxtHp", info.transform));
        }
        GameObject showHp = global::Build.Node("ShowTakeHp", canvas.transform, typeof(UIShowTakeHpController));
        UIShowTakeHpController showTakeHp = showHp.GetComponent<UIShowTakeHpController>();
        showTakeHp.objPrefabText = Resources.Load<GameObject>("Prefabs/UI/TextTakeDamage");
        showTakeHp.listColorTakeDamage.Add(Color.red);
        ui.uiShowTakeHpController = showTakeHp;
        ui.objMaskInGame = global::Build.Node("MaskInGame", canvas.transform);
        ui.objMaskInGame.SetActive(false);
        // The tutorial canvas is loaded from Resources, not built here.
        ui.objCanvasTutorial = Resources.Load<GameObject>("Prefabs/UI/CanvasTutorial");
        ui.btnPause = global::Build.Button("BtnPause", canvas.transform);
        // Pause builds the hidden pause menu and returns its manager, and the pause button calls
        // OpenPause on it. The button's own Image is passed in as the menu's imgPause.
        ui.btnPause.onClick.AddPersistentListener(Pause(canvas.transform, ui.btnPause.GetComponent<Image>()), "OpenPause");
        ui.gameOverController = GameOver(canvas.transform);
        return ui;
    }

    static UIElementCardBattle Card(string name, Transform parent)
    {
        Button button = global::Build.Button(name, parent);
        button.gameObject.AddComponent<CanvasGroup>();
        UIElementCardBattle card = button.gameObject.AddComponent<UIElementCardBattle>();
        card.btSpawnHeroes = button;
        card.imgAvatar = global::Build.Add<Image>("Avatar", button.transform);
        card.imgCountDownner = global::Build.Add<Image>("CountDown", button.transform);
        card.txtManaCost = global::Build.Text("TxtMana", button.transform);
        // The no-card sprite and the gray material come from Resources, not from this builder.
        card.spriteNoCardImg = Resources.Load<Sprite>("Sprites/Battle/NoCard");
        card.materialGray = Resources.Load<Material>("Materials/Gray");
        return card;
    }

    static ManaController Mana(Transform parent)
    {
        ManaController mana = global::Build.Add<ManaController>("Mana", parent);
        mana.imgFill = global::Build.Add<Image>("Fill", mana.transform);
        mana.txtCurrentManaShow = global::Build.Text("TxtMana", mana.transform);
        mana.txtMaxCurrent = global::Build.Text("TxtMax", mana.transform);
        mana.txtLevel = global::Build.Text("TxtLevel", mana.transform);
        mana.btUpManaMax = global::Build.Button("BtnUpMana", mana.transform);
        // The cost text and the upgrade note are children of the upgrade button, so they are
        // hidden whenever that button's object is inactive.
        mana.txtRequireQuantityUpdateMana = global::Build.Text("TxtCost", mana.btUpManaMax.transform);
        mana.objNoteUpgrade = global::Build.Node("NoteUpgrade", mana.btUpManaMax.transform);
        mana.materialGray = Resources.Load<Material>("Materials/Gray");
        return mana;
    }

    static UIMagicSkill MagicSkill(Transform parent)
    {
        UIMagicSkill skill = global::Build.Add<UIMagicSkill>("MagicSkill", parent);
        skill.imgIcon = global::Build.Add<Image>("Icon", skill.transform);
        skill.imgFill = global::Build.Add<Image>("Fill", skill.transform);
        skill.btSkill = global::Build.Button("BtnSkill", skill.transform);
        skill.btSkill.interactable = false;
        // Icons and fx are parallel arrays of three: for i from 0 to 2, the icon is loaded from
        // Sprites/SkillTower/i and the fx node is named Fxi.
        skill.listIconSkill = new Sprite[3];
        skill.listFx = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            skill.listIconSkill[i] = Resources.Load<Sprite>("Sprites/SkillTower/" + i);
            skill.listFx[i] = global::Build.Node("Fx" + i, skill.transform);
        }
        return skill;
    }

    static PauseManager Pause(Transform parent, Image imgPause)
    {
        GameObject pause = global::Build.Node("Pause", parent);
        pause.SetActive(false);
        BackObj back = pause.AddComponent<BackObj>();
        global::Build.Set(back, "btnBack", global::Build.Button("BtnBack", pause.transform));
        PauseManager manager = pause.AddComponent<PauseManager>();
        global::Build.Set(manager, "btnResume", global::Build.Button("BtnResume", pause.transform));
        global::Build.Set(manager, "btnRetry", global::Build.Button("BtnRetry", pause.transform));
        global::Build.Set(manager, "btnQuit", global::Build.Button("BtnQuit", pause.transform));
        global::Build.Set(manager, "sldSFX", global::Build.Add<Slider>("SliderSFX", pause.transform));
        global::Build.Set(manager, "sldSound", global::Build.Add<Slider>("SliderMusic", pause.transform));
        // imgPause belongs to the battle canvas's pause button, not to this menu; it is set
        // together with the on and off sprites.
        global::Build.Set(manager, "imgPause", imgPause);
        global::Build.Set(manager, "sprPauseOn", Resources.Load<Sprite>("Sprites/Battle/PauseOn"));
        global::Build.Set(manager, "sprPauseOff", Resources.Load<Sprite>("Sprites/Battle/PauseOff"));
        return manager;
    }

    static GameOverController GameOver(Transform parent)
    {
        GameObject panel = global::Build.Node("GameOver", parent);
        // The panel starts hidden with Win and Lose children, while the restart and menu buttons
        // sit on the panel itself, outside both of those nodes.
        panel.SetActive(false);
        GameOverView view = panel.AddComponent<GameOverView>();
        GameObject win = global::Build.Node("Win", panel.transform);
        global::Build.Set(view, "objWin", win);
        Transform stars = global::Build.Node("Stars", win.transform).transform;
        global::Build.Set(view, "listStar", new List<GameObject> { global::Build.Node("Star0", stars), global::Build.Node("Star1", stars), global::Build.Node("Star2", stars) });
        global::Build.Set(view, "txtCoin", global::Build.Text("TxtCoin", win.transform));
        global::Build.Set(view, "txtExp", global::Build.Text("TxtExp", win.transform));
        global::Build.Set(view, "txtDiamond", global::Build.Text("TxtDiamond", win.transform));
        global::Build.Set(view, "txtReward", global::Build.Text("TxtReward", win.transform));
        global::Build.Set(view, "btnNext", global::Build.Button("BtnNext", win.transform));
        GameObject lose = global::Build.Node("Lose", panel.transform);
        global::Build.Set(view, "objLose", lose);
        global::Build.Text("TxtLose", lose.transform, "Defeat");
        global::Build.Set(view, "btnRestart", global::Build.Button("BtnRestart", panel.transform));
        global::Build.Set(view, "btnMenu", global::Build.Button("BtnMenu", panel.transform));
        // The controller is added after the view is filled, and is returned to BattleCanvas as
        // gameOverController.
        return panel.AddComponent<GameOverController>();
    }
}
