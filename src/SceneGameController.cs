/*
 * Base controller for a battle scene. It holds the shared scene references and lists, exposes
 * itself through the static instance, and on Start runs Init and then routes the game-over-by-time
 * callback to EndGameOverTime. Init builds towers, two players and the hero pool in that order,
 * while InitTower, EndGame and ShowEndGameUI are empty hooks that subclasses override.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using System.Collections.Generic;
using UnityEngine;

public class SceneGameController : MonoBehaviour
{

    #region Properties variable
    /// <summary>
    /// Set by Init, so it refers to the last controller that was initialized.
    /// </summary>
    public static SceneGameController instance;
    public ProCamera2DNumericBoundaries controllerCamaraZone;
    public Transform posTowerMine;
    public UIBattlerController uiBattleController;
    [HideInInspector]
    public EventGamePlayManager eventGamePlay;
    public FakeFingerController fakeFingerController;
    public DataController dataController;
    public Transform parentMap;
    // pool manager
    [HideInInspector] 
    public ObjectPoolManager poolManager;
    // list obj player, player controller, player can controller player to active card skill
    [HideInInspector]
    public List<PlayerController> listPlayerController = new List<PlayerController>();
    public List<GameObject> listObjPlayer = new List<GameObject>();
    // list tower, towerActiver to shoot player,
    [HideInInspector]
    public List<TowerController> listTowerActiveController = new List<TowerController>();
    /// <summary>
    /// Every enemy tower the level builds, in design order; slot 0 of listTowerActiveController
    /// holds the player's tower and slot 1 the enemy tower taken from this list.
    /// </summary>
    public List<TowerController> listTowerEnemy = new List<TowerController>();

    // toan bộ danh sách id heroes, để khởi tạo giá trị cho pool
    [HideInInspector]
    public List<int> listAllIDHeroes = new List<int>();

    // các khoảng cách khi khởi tạo, sử dụng cho module của toàn bộ level,
    protected float distScreen = 12.8f;
    protected int timeLongBattle = 180;
    protected float timeWaitShowUI = 2f;
    /// <summary>
    /// InitPlayer and InitPool loop this many times, so listObjPlayer needs at least two entries.
    /// </summary>
    protected const int NUMBER_PLAYER = 2;
    protected const int NUMBER_TOWER = 2;

    public bool isEndGame = false;
    public GameObject objSpawnLevel;
    public bool isTut = false;
    #endregion
    protected virtual void Start()
    {
        Init();
        // Wired after Init, which adds and initializes the EventGamePlayManager component that
        // this callback goes through.
        EventGamePlayManager.instance.SendBackGameOver = this.EndGameOverTime;
    }

    public virtual void Init()
    {
        //Init Data
        dataController = DataController.Instance;
        instance = this;
        eventGamePlay = gameObject.AddComponent<EventGamePlayManager>();
        eventGamePlay.Init();
        InitTower();
        InitPlayer();
        InitPool();
        uiBattleController.Init(listPlayerController[0], listPlayerController[0].listIdCardBattle, timeLongBattle);
        fakeFingerController.Init();

        AudioAssistant.instance.PlayMusic("InGame");
      
    }

    #region Initialized

    public virtual void InitTower()
    {
        
    }

    /// <summary>
    /// Player 0 is a MineController on listObjPlayer[0] and player 1 a PlayerCampaignController on
    /// listObjPlayer[1]. Both are added before any InitStatic runs, so each initialization sees the
    /// full list.
    /// </summary>
    public virtual void InitPlayer()
    {
        for (int i = 0; i < NUMBER_PLAYER; i++)
        {
            if (i == 0)
            {
                // init player.
                MineController tempPlayerController = listObjPlayer[0].AddComponent<MineController>();
                listPlayerController.Add(tempPlayerController);
                tempPlayerController.idPlayer = i;
            }
            else
            {
               
                PlayerCampaignController tempPlayerController = listObjPlayer[1].AddComponent<PlayerCampaignController>();
                listPlayerController.Add(tempPlayerController);
                tempPlayerController.idPlayer = i;

            }
        }
        for (int i = 0; i < NUMBER_PLAYER; i++)
        {
            listPlayerController[i].InitStatic(this);
        }
        
    }

    /// <summary>
    /// Collects every distinct hero id from both players' battle decks, skipping NONE, and hands
    /// the list to the pool; decks [1, 2, NONE] and [2, 5] give [1, 2, 5].
    /// </summary>
    public virtual void InitPool()
    {
        poolManager = gameObject.AddComponent<ObjectPoolManager>();
        for (int i = 0; i < NUMBER_PLAYER; i++)
        {
            List<int> listID = listPlayerController[i].listIdCardBattle;
            for (int j = 0; j < listID.Count; j++)
            {
                if (listID[j] != (int)IDHeroes.NONE && !listAllIDHeroes.Contains(listID[j]))
                {
                    listAllIDHeroes.Add(listID[j]);
                }
            }
        }
        poolManager.Init(listAllIDHeroes);
    }

    #endregion

    #region logicCampaign
    #region EndGame

    /// <summary>
    /// Sets the camera's right limit 2 units past the given tower's x position.
    /// </summary>
    protected void SetZoneCamara(Vector3 posTowerEnemy)
    {
        float distTemp = 2f;       
        controllerCamaraZone.RightBoundary = posTowerEnemy.x + distTemp;
    }

    /// <summary>
    /// Running out of time counts as a loss for player 0, unless the game has already ended.
    /// </summary>
    protected virtual void EndGameOverTime()
    {
        if (isEndGame) return;
        EndGame(0);
        
    }

    // end game one player
    public virtual void EndGame(int idPlayerLose)
    {
    }
    protected virtual void ShowEndGameUI(int idPlayerLose)
    {
    }


    #endregion

    /// <summary>
    /// Random.Range with integers excludes the upper bound, so the pick is one of the map prefabs
    /// from index 0 to count - 1.
    /// </summary>
    protected virtual void SpawnMap()
    {
        int numberMap = dataController.dataResourceIngame.listObjMap.Count;
        int numberRandom = Random.Range(0, numberMap);
        Instantiate(dataController.dataResourceIngame.listObjMap[numberRandom], parentMap);
    }

    #endregion
}
