/*
 * Runs one campaign battle from setup to reward. Init picks a level design by index and
 * difficulty, then builds towers, players, pool, map, UI and the gameplay state machine in a fixed
 * order, and only then lets Update drive the state machine. All enemy towers are spawned at the
 * start; SetTowerDie swaps them one at a time into slot 1 of listTowerActiveController. EndGame
 * settles the winner and deducts stars, and after a delay ShowEndGameUI records stars, quest
 * progress and random rewards, while analytics calls report the level, result and deck.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class SceneCampaignController : SceneGameController
{
    public DataLevelDesignController dataLevelsDesign;
	public MapController mapController;

    /// <summary>
    /// Level design chosen in Init from the normal or elite list; the tower, map, UI and boss logic
    /// read it afterwards.
    /// </summary>
    public DesignLevelCampaign dataLevelDesignCurrent { get; set; }

    /// <summary>
    /// Position, in the design's tower list, of the enemy tower now in play; starts at 0 and rises
    /// by one for each destroyed enemy tower.
    /// </summary>
    public int indexTowerActive = 0;

    [Header("Level Design")]
    [Space(10)]
    public bool isTestLevelDesign;
    /// <summary>
    /// Used as an index into the design lists: in test mode it is the inspector value minus one, so
    /// 1 selects element 0; otherwise it is copied from GameMannager.
    /// </summary>
    public int levelCampaign = 1;
    public bool isEli = false;
    public LevelDifficult levelDiff;

    /// <summary>
    /// Enemy tower shields are dropped only while this is true and bossController reports that it
    /// has died.
    /// </summary>
    public bool isCheckBossDie = false;
    public BaseCharacterController bossController;
    public GamePlayStateController stateFSMController;

    /// <summary>
    /// Stays false until Init finishes, so Update does not poll a state machine that has not been
    /// created yet.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// Count that IsAllowShow's win counter must reach before an ad may be shown.
    /// </summary>
    private const int NUMBER_WIN_SHOW_ADS = 1;
    /// <summary>
    /// Campaign level index below which IsAllowShow refuses every time.
    /// </summary>
    private const int NUMBER_LIMITED_SHOW = 3;
    private float timeDelayShowEndGame = 2;
    public RewardCampaign rewarder;

    /// <summary>
    /// Stars earned in this battle; it starts at 3, and EndGame can take away up to two of them.
    /// </summary>
    private int numberStar = 3;
    public override void Init()
    {
        dataController = DataController.Instance;
        if (isTestLevelDesign)
        {
            // In test mode the inspector level counts from one, so it is shifted to a list index
            // that counts from zero.
            levelCampaign--;
        }
        else
        {
            levelCampaign = GameMannager.currentLevelCampaignId;
            levelDiff = GameMannager.levelDifficult;
            // Every real battle starts at three stars before EndGame makes its deductions.
            numberStar = 3;
            if (levelDiff == LevelDifficult.ELITE)
            {
                isEli = true;
            }
            else
            {
                isEli = false;
            }
        }
        rewarder = GameMannager.currentLevelReward;
        // Elite and normal designs are kept in separate lists that are indexed by the same level
        // number.
        if (isEli)
        {
            dataLevelDesignCurrent = dataLevelsDesign.listLevelDesignEli[levelCampaign];
        }
        else
        {
            dataLevelDesignCurrent = dataLevelsDesign.listLevelDesign[levelCampaign];
        }

        instance = this;
        eventGamePlay = gameObject.AddComponent<EventGamePlayManager>();
        eventGamePlay.Init();
        // InitPlayer must run before InitPool, which reads each player's listIdCardBattle, and
        // before uiBattleController.Init, which takes player 0.
        InitTower();
        InitPlayer();
        InitPool();
        mapController.SetLimitBox(dataLevelDesignCurrent);
        SpawnMap();
        uiBattleController.Init(listPlayerController[0], listPlayerController[0].listIdCardBattle, dataLevelDesignCurrent.timeLongCampaign);
        fakeFingerController.Init();
        // The state machine is created last and isInit is set after it, so Update only starts
        // polling once the scene is complete.
        InitStateGamePlay();
        isInit = true;
        dataController.UpdateCanvas();
        AudioAssistant.instance.PlayMusic(StringHelper.IN_GAME_SOUND);
        SendEventCheckUninstall();
		SendDeckCurrent(listPlayerController[0].listIdCardBattle);

    }

    /// <summary>
    /// Builds the player's tower from prefab 0 at posTowerMine and adds it first, so slot 0 of
    /// listTowerActiveController holds the player's tower; InitTowerEnemy adds the enemy towers
    /// after it.
    /// </summary>
    public override void InitTower()
    {
        // init Tower Player
        GameObject towerGo = DataController.Instance.dataResourceIngame.listPrefabTower[0];
        towerGo = Instantiate(towerGo, posTowerMine.position, Quaternion.identity);
        TowerController tempTowerController1 = towerGo.GetComponent<TowerController>();
        listTowerActiveController.Add(tempTowerController1);
        // Id 0 marks the player's tower; SetTowerDie treats 0 as a loss and any other id as an
        // enemy tower falling.
        tempTowerController1.idTower = 0;
        tempTowerController1.Init();
        tempTowerController1.InitWithPlayer(dataController.userController.listTowerUpgrader);

        InitTowerEnemy();
    }
    /// <summary>
    /// Only BASE mode levels get enemy towers. Every tower in the design list is instantiated here,
    /// but only the first is made active, taking slot 1 of listTowerActiveController.
    /// </summary>
    private void InitTowerEnemy()
    {
        // Init Tower Oposite
        if (this.dataLevelDesignCurrent.typeModeCampaign != TypeModeCampaign.BASE)
        {
            return;
        }
        for (int i = 0; i < dataLevelDesignCurrent.listTowerSpawnCharacter.Count; i++)
        {
            DesignTowerSpawnCharacter designTargetTower = dataLevelDesignCurrent.listTowerSpawnCharacter[i];

            // khởi tạo tower
            GameObject towerGo = DataController.Instance.dataResourceIngame.listPrefabTower[designTargetTower.indexTower];
            Vector3 posBase2 = this.posTowerMine.position;
            // Each tower is placed distBettwenTower screen widths to the right of the player's
            // tower; with distBettwenTower 2 and distScreen 12.8 it lands 25.6 units to the right.
            posBase2.x += (designTargetTower.distBettwenTower) * this.distScreen;
            // This is called once per tower, so the camera's right boundary ends up just past the
            // last tower in the list.
            SetZoneCamara(posBase2);
            towerGo = Instantiate(towerGo, posBase2, Quaternion.identity);
            TowerController towerOpositeController = towerGo.GetComponent<TowerController>();
            listTowerEnemy.Add(towerOpositeController);
            // All enemy towers share id 1, which SetTowerDie uses only to tell them apart from the
            // player's tower.
            towerOpositeController.idTower = 1;
            towerOpositeController.Init();
            towerOpositeController.InitWithDataDesign(dataLevelDesignCurrent.listTowerSpawnCharacter[i], dataLevelDesignCurrent.isCampaignBoss);
        }
        // add first base for game normal
        listTowerActiveController.Add(listTowerEnemy[0]);
    }




    private void InitStateGamePlay()
    {
        stateFSMController = gameObject.AddComponent<GamePlayStateController>();
        stateFSMController.sceneController = this;
        stateFSMController.Init();
    }

    private void Update()
    {
        if (!isInit) return;
        stateFSMController.UpdateState();
        // Xử lý logic nếu mà là Boss.
        // boss sẽ ẩn đi 3 vùng cho base của User.
        // khi boss die, sẽ hiện lại cho user.
        if (!dataLevelDesignCurrent.isCampaignBoss) return;
        // Once the boss has died this runs every frame, turning off the shield on every enemy
        // tower, including towers that are not active yet.
        if (isCheckBossDie == true && bossController.stateParameter.isDie == true)
        {
            for (int i = 0; i < listTowerEnemy.Count; i++)
            {
                listTowerEnemy[i].SetShield(false);
            }
        }
    }


    /// <summary>
    /// Handles a tower's death. With three enemy towers, the first death moves indexTowerActive to
    /// 1 and brings in tower 1, and the second moves it to 2. The third death reaches 3, which is
    /// not below the count, so the enemy loses through EndGame(1).
    /// </summary>
    public void SetTowerDie(int idTower)
    {
        if (idTower == 0)
        {
            this.EndGame(0);
        }
        else
        {
            this.indexTowerActive += 1;
            PlayerCampaignController tempPlayerEnemy = (PlayerCampaignController)listPlayerController[1];
            // next tower
            if (this.dataLevelDesignCurrent.listTowerSpawnCharacter.Count > indexTowerActive)
            {
                // The destroyed tower is hidden and removed from slot 1, and the next prebuilt
                // enemy tower is appended so that it takes the same slot.
                listTowerActiveController[1].gameObject.SetActive(false);
                listTowerActiveController.Remove(listTowerActiveController[1]);
                listTowerActiveController.Add(listTowerEnemy[indexTowerActive]);
                tempPlayerEnemy.ActiveNewTower(this.dataLevelDesignCurrent.listTowerSpawnCharacter[this.indexTowerActive].listInfoObj);
                //update Tower Quái trong list, khi tháp quái sập, âm thầm lấy tháp mới,
                List<BaseCharacterController> list = listPlayerController[0].listCharacter;
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].towerControllerOther = listTowerActiveController[1];
                }
                listTowerActiveController[1].AddHp(0);
            }
            else
            {
                this.EndGame(1);
            }
        }

    }
    public void MinusOneStar()
    {
        numberStar -= 1;
    }
    /// <summary>
    /// Settles the battle only once; later calls stop at the isEndGame guard. The loser's
    /// characters get Win(false) and the winner's get Win(true). Each player controller is ended
    /// before stars are reduced and the delayed end-game UI is queued.
    /// </summary>
    public override void EndGame(int idPlayerLose)
    {
        if (isEndGame) return;
        // send event
        eventGamePlay.SendRequestEndGame();
        List<BaseCharacterController> list = listPlayerController[idPlayerLose].listCharacter;
        for (int i = 0; i < list.Count; i++)
        {
            // sẽ non physic cho hero lose
            list[i].Win(false);
        }
        if (idPlayerLose == 0)
        {
            List<BaseCharacterController> temList = listPlayerController[1].listCharacter;
            for (int i = 0; i < temList.Count; i++)
            {
                // controller hero win, di chuyển góc quay của hero
                temList[i].Win(true);
            }
            SendEventResultFireBase(TypeResultLevel.LOSE, levelCampaign, levelDiff);
        }
        else
        {
            List<BaseCharacterController> temList = listPlayerController[0].listCharacter;
            for (int i = 0; i < temList.Count; i++)
            {
                // controller hero win, di chuyển góc quay của hero
                temList[i].Win(true);
            }
            SendEventResultFireBase(TypeResultLevel.WIN, levelCampaign, levelDiff);
        }
        for (int i = 0; i < listPlayerController.Count; i++)
        {
            listPlayerController[i].EndGame();
        }
        isEndGame = true;
        // One star is lost when timeLongBattle is below 30, and another when the player's tower in
        // slot 0 has lost any HP. If both hold, 1 star is left; if neither holds, all 3 remain.
        if (timeLongBattle < 30)
        {
            MinusOneStar();
        }
        if (listTowerActiveController[0].hpCurrent < listTowerActiveController[0].hpMax)
        {
            MinusOneStar();
        }

        // The end-game UI appears after timeWaitShowUI seconds (2 by default), through
        // WaitShowADS.
        StartCoroutine(WaitShowADS(idPlayerLose));   
    }
    IEnumerator WaitShowADS(int idPlayerLose)
    {
        yield return Yielders.Get(timeWaitShowUI);
        ShowEndGameUI(idPlayerLose);
    }

    /// <summary>
    /// The lose path tracks repeated losses. The win path updates quests, stars and rewards before
    /// it shows the win screen.
    /// </summary>
    protected override void ShowEndGameUI(int idPlayerLose)
    {
        string keyLevel = StringHelper.keyLevelId(levelCampaign, levelDiff);
        if (idPlayerLose == 0)
        {
            this.uiBattleController.ShowLose();
            // For consecutive losses on the same level and difficulty, the first stores the key
            // and the second matches it, shows the special offer and clears the key. The offer
            // therefore comes on every second loss in a row.
            var lastLose = string.Equals(PlayerPrefs.GetString("LastLevelLose"), keyLevel, StringComparison.Ordinal);
            if (lastLose)
            {
                dataController.ShowSpeciallOffer();
                PlayerPrefs.SetString("LastLevelLose", String.Empty);
            }
			else
			{
				PlayerPrefs.SetString("LastLevelLose", keyLevel);
			}
        }
        else
        {
            ProfileUserController userController = this.dataController.userController;
            int i = 0;
            // A win ends any losing streak.
            PlayerPrefs.SetString("LastLevelLose", String.Empty);
            // Read before SetStarLevel, so the first-clear and first-three-star checks compare
            // against the saved record.
            int oldStar = userController.GetStarLevel(keyLevel);
            ItemReward itemReward;
            userController.AddQuantityItem((int)DailyQuestTypeId.WinLevel, 1);
            switch (levelDiff)
            {
                case LevelDifficult.NORMAL:
                    userController.AddQuantityItem((int)DailyQuestTypeId.WinNormalLevel, 1);
                    // The three-star quest counts only when a level reaches three stars for the
                    // first time, that is, when the saved record was not already 3.
                    if (oldStar != 3 && numberStar == 3)
                    {
                        userController.AddQuantityItem((int)ProcessQuestTypeId.ThreeStarNormalLevel, 1);
                        Debug.Log("Process Quest Added");
                        
                    }
                    break;
                case LevelDifficult.ELITE:
                    userController.AddQuantityItem((int)DailyQuestTypeId.WinEliteLevel, 1);
                    if (oldStar != 3 && numberStar == 3)
                    {
                        userController.AddQuantityItem((int)ProcessQuestTypeId.ThreeStarEliteLevel, 1);

                    }
                    break;
            }
            
            GameMannager.isWillShowAnim = true;
            // Stars are saved only when they beat the old record; a 2-star win after a 3-star one
            // keeps 3.
            if (oldStar < numberStar)
            {
                userController.SetStarLevel(keyLevel, numberStar);
            }
            List<bool> listShowCard = new List<bool>();
            List<bool> listShowItem = new List<bool>();
            bool isFirstStar = false;
            if (rewarder != null)
            {
                userController.AddCoin(rewarder.quantityCoin);
                userController.AddExp(rewarder.quantityExp);
                // Gems are granted only on the first clear, when no stars had been saved before.
                isFirstStar = oldStar == 0;
                if (isFirstStar)
                {
                    userController.AddGem(rewarder.quantityDiamond);
                }
                float percent = 0;
                for (i = 0; i < rewarder.listCards.Count; i++)
                {
                    itemReward = rewarder.listCards[i];
                    percent = Utils.GetRandomPercent();
                    // A reward drops when the random roll is not above its percent. Each outcome
                    // is stored in order, so listShowCard and listShowItem line up with the reward
                    // lists for the win screen.
                    if (percent > itemReward.percent)
                    {
                        listShowCard.Add(false);
                        continue;
                    }
                    listShowCard.Add(true);
                    userController.AddQuantityItem(itemReward.id, itemReward.quantity);
                }
                for (i = 0; i < rewarder.listItems.Count; i++)
                {
                    itemReward = rewarder.listItems[i];
                    percent = Utils.GetRandomPercent();
                    if (percent > itemReward.percent)
                    {
                        listShowItem.Add(false);
                        continue;
                    }
                    listShowItem.Add(true);
                    userController.AddQuantityItem(itemReward.id, itemReward.quantity);
                }
            }
            bool isIncreaseChapter = false;
            // For a difficulty other than NORMAL, isIncreaseChapter is true when the same level on
            // NORMAL still has no stars.
            if (levelDiff != LevelDifficult.NORMAL)
            {
                string keyNormalCampaign = StringHelper.keyLevelId(levelCampaign, LevelDifficult.NORMAL);
                int star = userController.GetStarLevel(keyNormalCampaign);
                isIncreaseChapter = star == 0;
            }
            if (levelDiff == LevelDifficult.NORMAL)
            {
                // The rating popup appears only after the normal levels with index 4 and 6.
                if (levelCampaign == 4 || levelCampaign == 6)
                {
                    DataController.Instance.ShowPopupRate();
                }
            }

            // The next-level option is offered only when isIncreaseChapter is false and a chapter
            // exists for levelCampaign + 1.
            this.uiBattleController.ShowWin(numberStar, rewarder, listShowCard, listShowItem, !isIncreaseChapter && dataController.shopdataController.GetChapterByIdLvl(levelCampaign + 1) != null, isFirstStar);
        }
    }

    #region Ads
    /// <summary>
    /// Ad gate based on a win counter kept in GameMannager.saveNumberWin. Each call adds one; a
    /// refusal stores the new count, and an approval resets it to 0. For example, levelCampaign 5,
    /// a stored count of 0 and a loaded ad give 1, which is not below 1, so the call returns true
    /// and stores 0.
    /// </summary>
    public bool IsAllowShow()
    {
        int saveAds = GameMannager.saveNumberWin;
        saveAds++;
        if (levelCampaign < NUMBER_LIMITED_SHOW || saveAds < (NUMBER_WIN_SHOW_ADS) || !Singleton<AdmobAds>.Instance.IsLoaded())
        {
            GameMannager.saveNumberWin = saveAds;
            return false;
        }
        else
        {
            FunctionHelper.ShowDebugColorRed("Show ads nao ae oi");
            GameMannager.saveNumberWin = 0;
            return true;
        }
    }
    #endregion
    #region Send event FireBase
    /// <summary>
    /// Builds the event name from result, difficulty and level: a win on ELITE level 5 gives
    /// "level_win_heroic_5". The difficulty part is read from the levelDiff field; ELITE maps to
    /// heroic_ and every other value to easy_.
    /// </summary>
    private void SendEventResultFireBase(TypeResultLevel result, int level, LevelDifficult typeLevel)
    {
        string nameEvent = "level_";
        if (result == TypeResultLevel.WIN)
        {
            nameEvent += "win_";
        }
        else
        {
            nameEvent += "lose_";
        }
        if (levelDiff == LevelDifficult.ELITE)
        {
            nameEvent += "heroic_";
        }
        else
        {
            nameEvent += "easy_";
        }
        nameEvent += level.ToString();
        if (result == TypeResultLevel.LOSE)
        {
            Analytics.LogEndGameLose(nameEvent);
        }
        else
        {
            Analytics.LogEndGameWin(nameEvent);
        }
        FunctionHelper.ShowDebugColor("Send Event FireBase", nameEvent);
    }

    private void SendEventCheckUninstall()
    {
        Analytics.SetCurrentLevel(levelCampaign.ToString());
    }

	/// <summary>
	/// Puts a space before each deck id, so [3, 7] becomes " 3 7".
	/// </summary>
	private void SendDeckCurrent(List<int> listDeck)
	{
		string deckCurrent = string.Empty;
		for (int i = 0; i < listDeck.Count; i ++)
		{
			deckCurrent = deckCurrent + " " + listDeck [i].ToString();
		}
		Analytics.LogDeckCurrent(deckCurrent);
	}
    #endregion
}
