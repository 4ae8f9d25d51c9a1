/*
 * Runs the battle HUD. Init hooks the player controller's spawn and max-mana requests, plus this
 * class's card-disable and tower-update handlers, into the shared EventGamePlayManager. It then
 * fills each card slot from the hero id list and sets the tower HP text and the clock. The clock
 * counts down in Update only between the start and end game events, and on reaching zero it stops
 * itself and sends game over. Win and lose results activate the game-over object before opening
 * its panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBattlerController : MonoBehaviour
{
    public List<UIElementCardBattle> listElementCardBattle = new List<UIElementCardBattle>();
    public ManaController uiManaController;
    public UIMagicSkill uiMagicSkillController;
    public UIShowTakeHpController uiShowTakeHpController;
    public GameOverController gameOverController;
    public List<UIElementInfoPlayer> listInfoTower = new List<UIElementInfoPlayer>();
    public List<Text> listTxtHpTower = new List<Text>();
    public Text txtTime;
    public Button btnPause;
    public GameObject objMaskInGame;
    public GameObject objCanvasTutorial;

    private float timeRemain;
    private bool isCountTime;

    public void Init(PlayerController playerController, List<int> listIdCardBattle, int timeLong)
    {
        EventGamePlayManager eventGamePlay = EventGamePlayManager.instance;
        // These four handlers are set with =, which replaces any earlier handler, while the start
        // and end handlers below are added with +=.
        eventGamePlay.SendRequestSpawnHeroes = playerController.RequestSpawnHeroes;
        eventGamePlay.SendRequestUpgradeMaxMana = playerController.UpGradeMaxManaCurrent;
        eventGamePlay.SendResponseSpawnHeroes = DisableCardSpawnHeroes;
        eventGamePlay.sendUpdateInfoTower = UpdateInfoTower;
        eventGamePlay.SendRequestStartGame += StartCountTime;
        eventGamePlay.SendRequestEndGame += StopCountTime;
        uiShowTakeHpController.Init();

        for (int i = 0; i < listElementCardBattle.Count; i++)
        {
            UIElementCardBattle card = listElementCardBattle[i];
            // Slots beyond the id list get IDHeroes.NONE: with 4 slots and 3 ids, slot 3 is NONE.
            card.idHero = i < listIdCardBattle.Count ? listIdCardBattle[i] : (int)IDHeroes.NONE;
            // DisableCardSpawnHeroes looks up listElementCardBattle by position, which matches
            // this index.
            card.index = i;
            AttributeCharacterShow data;
            if (playerController.dicDataCharacter.TryGetValue(card.idHero, out data))
            {
                // Current mana and mana cost are cast to int, dropping any fraction.
                card.Init((int)playerController.currentMana, (int)data.manaCost, data.countDownSpawn);
            }
            else
            {
                // An id with no character data, such as NONE, gets cost 0 and spawn countdown 0.
                card.Init((int)playerController.currentMana, 0, 0);
            }
        }
        uiManaController.Init(playerController);
        uiMagicSkillController.SetUISkillBuilder(DataController.Instance.userController.CurrentSkill);
        for (int i = 0; i < playerController.listTower.Count; i++)
        {
            SetTxtHpTower(playerController.listTower[i]);
        }
        timeRemain = timeLong;
        SetTxtTime();
    }

    private void Update()
    {
        if (!isCountTime)
        {
            return;
        }
        timeRemain -= Time.deltaTime;
        if (timeRemain <= 0)
        {
            // Clamping to zero and clearing isCountTime before SendBackGameOver makes game over
            // fire once, because later frames return early.
            timeRemain = 0;
            isCountTime = false;
            EventGamePlayManager.instance.SendBackGameOver();
        }
        SetTxtTime();
    }

    private void StartCountTime()
    {
        isCountTime = true;
    }

    private void StopCountTime()
    {
        isCountTime = false;
    }

    private void SetTxtTime()
    {
        // Ceiling counts a partial second as a whole one: 59.2 s gives 60, shown as 01:00, and 0.3
        // s shows 00:01 until the time reaches zero.
        int second = (int)System.Math.Ceiling(timeRemain);
        txtTime.text = (second / 60).ToString("00") + ":" + (second % 60).ToString("00");
    }

    private void DisableCardSpawnHeroes(int index)
    {
        listElementCardBattle[index].DisableSpawnHeroes();
    }

    private void UpdateInfoTower(TowerController towerController)
    {
        // idTower indexes both listInfoTower and listTxtHpTower, so both lists must be ordered by
        // tower id.
        listInfoTower[towerController.idTower].SetHealth(towerController.hpCurrent, towerController.hpMax);
        SetTxtHpTower(towerController);
    }

    private void SetTxtHpTower(TowerController towerController)
    {
        // HP is truncated, so 120.7 of 300 shows as 120/300.
        listTxtHpTower[towerController.idTower].text = (int)towerController.hpCurrent + "/" + (int)towerController.hpMax;
    }

    public void ShowWin(int numberStar, RewardCampaign rewarder, List<bool> listShowCard, List<bool> listShowItem, bool isAllowNext, bool isFirstStar)
    {
        gameOverController.gameObject.SetActive(true);
        gameOverController.OpenWinPanel(numberStar, rewarder, listShowCard, listShowItem, isAllowNext, isFirstStar);
    }

    public void ShowLose()
    {
        gameOverController.gameObject.SetActive(true);
        gameOverController.OpenLosePanel();
    }
}
