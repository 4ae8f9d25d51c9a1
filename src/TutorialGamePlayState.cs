/*
 * Drives the first-level tutorial as a gameplay state. StartState hands over to the normal game
 * start when IsTutorialed says the tutorial is done; otherwise it forces the first normal level's
 * data and begins step 0. NextStepTut is a switch on stepCurrent. Steps 0, 1 and 5 advance
 * stepCurrent themselves and wait for RequestNextTut, while the other steps arm a flag that
 * UpdateState polls until the game meets the condition, which then advances the step. Steps pause
 * the game through Time.timeScale and lift UI elements above the tutorial mask by adding Canvases
 * with overridden sorting.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TutorialGamePlayState : StateFsm
{
    #region define variable

    protected SceneCampaignController sceneController;
    protected GamePlayStateController stateController;
    private UITutorialLevel0 uiTutorialLevel0;
    private UIBattlerController uiBatttleController;
    // control orderLayer to UIELEMENTCARD, UI MANA with UI
    Canvas canvasMana, canvasMagicSpell;
    SortingLayer layerTutorial;
    List<Canvas> listCanvasElementCards = new List<Canvas>();
    /// <summary>
    /// Sorting order that raises a highlighted element above the tutorial overlay; steps set it
    /// back to 1 when the element should drop below again.
    /// </summary>
    int orderLayerTutorial = 111;
    string nameLayerTutorial = "UI";
    /// <summary>
    /// Index of the case NextStepTut runs next; it starts at 0.
    /// </summary>
    int stepCurrent;
    #endregion

    #region step tutorial function

    // condition step 5
    float manaCostSpawnRugoe = 30;
    /// <summary>
    /// Each isCheck flag arms one condition in UpdateState. The matching check clears it, advances
    /// stepCurrent and runs the next step, so each condition fires at most once per arming.
    /// </summary>
    bool isCheckTutSpawnCharacter;
    bool isCheckTutSpawnedCharacter;
    bool isCheckActiveS3Character;
    bool isCheckActivedS3Character;
    bool isCheckClickHeroes;
    /// <summary>
    /// Hero position recorded when its special skill becomes available; a touch within 1 unit of it
    /// unpauses the game.
    /// </summary>
    Vector3 posCharacterActiveS3 = new Vector3(0, 0, 0);
    bool isCheckTutUpgradeBase;
    bool isCheckTutUpgradedBase;
    bool isCheckTutActiveSMagicSpell;
    bool isCheckTutActivedSMagicSpell;

    // content step tutorial
    string txtStep1RecommendSummonHero = "Tap on a unit icon to summon a hero.\nThe hero will automatically attack enemy heroes & bases.";
    string txtStep2RecommendCostsSummoning = "Summoning costs Mana, please wait while your base produces. See the icon below!";
    string txtStep3SummonHeroe = "Your unit is ready to be summoned.\nTap this icon to summon!";
    string txtStep4RecommendS3 = "Your unit is ready to make the special move. Tap on the hero to use their skill!";
    string txtStep5ActiveS3 = "Each hero has unique skills.\nUse wisely according to battlefield conditions!";
    string txtStep6RecommendUpgradeBase = "Tap the icon upgrade your base.\nThis will increase Mana building speed, Max Mana will increase as well.";
    string txtStep7ActiveSillBase = "Tap the icon to use base's special skill.\nThe legend hog will be released then charge towards your enemies";

    #endregion

    public override void Init(StateControllerFsm stateController)
    {
        this.stateController = (GamePlayStateController)stateController;
        sceneController = this.stateController.sceneController;
        // Lets the event manager request the next step; RequestNextTut acts on it only at steps 1,
        // 2 and 6.
        EventGamePlayManager.instance.SendRequestNextStepTut = RequestNextTut;
    }
    public override void StartState()
    {

        // The tutorial forces the first level of the first chapter on NORMAL difficulty, writing
        // it to both GameMannager and the scene controller so that rewards and star keys match
        // that level.
        if (!IsTutorialed())
        {
            if (sceneController.dataController == null)
            {
                sceneController.dataController = DataController.Instance;
            }
            LevelCampaign levelCampaign = sceneController.dataController.shopdataController.listChapterCampaign[0].listLevelsCampaign[0];
            GameMannager.currentLevelCampaignId = levelCampaign.id;
            sceneController.levelCampaign = levelCampaign.id;
            GameMannager.currentLevelReward = levelCampaign.GetReward(LevelDifficult.NORMAL);
            sceneController.rewarder = levelCampaign.GetReward(LevelDifficult.NORMAL);
            GameMannager.levelDifficult = LevelDifficult.NORMAL;
            sceneController.levelDiff = LevelDifficult.NORMAL;
            sceneController.isTut = true;
            NextStepTut();
        }
        else
        {
            NextState();
        }
    }
    public override void UpdateState()
    {
        // Every check runs each frame, in this order, but only the armed ones do anything.
        CheckSpawnCharacter();
        CheckSpawnedCharacter();
        CheckActiveS3Character();
        CheckActivedS3Character();
        CheckClickPosHeroesActiveS3();
        CheckUpgradeBase();
        CheckUpgradedBase();
        CheckActiveMagicSpell();
        CheckActivedMagicSpell();
    }
    public override void EndState()
    {
    }

    DG.Tweening.Tweener tempDoTween;
    #region function check step tutorial step 5
    private void CheckSpawnCharacter()
    {
        if (!isCheckTutSpawnCharacter) return;
        // Armed by step 2; reaching the mana threshold moves to step 3, which pauses the game and
        // points at the summon card.
        if (sceneController.listPlayerController[0].currentMana >= manaCostSpawnRugoe)
        {
            isCheckTutSpawnCharacter = false;
            stepCurrent += 1;
            NextStepTut();
        }
    }
    private void CheckSpawnedCharacter()
    {
        if (!isCheckTutSpawnedCharacter) return;
        if (sceneController.listPlayerController[0].listCharacter.Count >= 1)
        {
            isCheckTutSpawnedCharacter = false;
            stepCurrent += 1;
            NextStepTut();
        }
    }
    private void CheckActiveS3Character()
    {
        if (!isCheckActiveS3Character) return;
        // Reads player 0's first character, which exists by now because step 3 only ended once a
        // character had been spawned.
        if (sceneController.listPlayerController[0].listCharacter[0].stateParameter.isAbleSkillSpecial)
        {
            isCheckActiveS3Character = false;
            stepCurrent += 1;
            NextStepTut();
            // Stored after step 5 has already placed the hand; CheckClickPosHeroesActiveS3 uses it
            // later.
            this.posCharacterActiveS3 = sceneController.listPlayerController[0].listCharacter[0].mtrans.position;
        }
    }
    private void CheckActivedS3Character()
    {
        if (!isCheckActivedS3Character) return;
        // The skill becoming unavailable again is taken to mean the player has used it.
        if (!sceneController.listPlayerController[0].listCharacter[0].stateParameter.isAbleSkillSpecial)
        {
            isCheckActivedS3Character = false;
            stepCurrent += 1;
            NextStepTut();
            isCheckClickHeroes = false;
        }
    }
    private void CheckClickPosHeroesActiveS3()
    {
        if (!isCheckClickHeroes) return;
        // While step 6 has the game paused, a touch closer than 1 unit to the recorded hero
        // position resumes time so that the skill can play out.
        if (Vector3.Distance(this.posCharacterActiveS3, sceneController.listPlayerController[0].posTouch) < 1)
        {
            Time.timeScale = 1;
        }
    }
    private void CheckUpgradeBase()
    {
        if (!isCheckTutUpgradeBase) return;
        PlayerController playerController = sceneController.listPlayerController[0];
        // Armed by step 7: once mana covers the upgrade cost, step 8 pauses the game and points at
        // the max-mana button.
        if (playerController.currentMana >= playerController.costUpgradeMana)
        {
            isCheckTutUpgradeBase = false;
            stepCurrent++;
            NextStepTut();
        }
    }
    private void CheckUpgradedBase()
    {
        if (!isCheckTutUpgradedBase) return;
        PlayerController playerController = sceneController.listPlayerController[0];
        // Mana falling below the cost is taken to mean the upgrade was bought.
        if (playerController.currentMana < playerController.costUpgradeMana)
        {
            isCheckTutUpgradedBase = false;
            stepCurrent++;
            NextStepTut();
        }
    }
    private void CheckActiveMagicSpell()
    {
        if (!isCheckTutActiveSMagicSpell) return;
        // Step 9 calls ActivetSkillLateMinute(1) on the skill builder; once the skill is usable,
        // step 10 highlights its button.
        if (sceneController.listPlayerController[0].skillBuilder.isAbleToActiveSkill)
        {
            isCheckTutActiveSMagicSpell = false;
            stepCurrent++;
            NextStepTut();
        }
    }
    private void CheckActivedMagicSpell()
    {
        if (!isCheckTutActivedSMagicSpell) return;
        if (!sceneController.listPlayerController[0].skillBuilder.isAbleToActiveSkill)
        {
            isCheckTutActivedSMagicSpell = false;
            stepCurrent++;
            NextStepTut();
        }
    }
    #endregion

    #region function next step tutorial
    /// <summary>
    /// Step sequence: 0 intro text, 1 mana explanation, 2 start the battle and wait for mana, 3
    /// summon prompt, 4 resume and wait for the special skill, 5 and 6 skill prompt, 7 and 8
    /// upgrade prompt, 9 and 10 base skill prompt, 11 save completion and restore sorting.
    /// </summary>
    private void NextStepTut()
    {

        switch (stepCurrent)
        {
            case 0:
                uiBatttleController = sceneController.uiBattleController;
                // The tutorial canvas is created once here, and every later step reuses it.
                GameObject objTemp = GameObject.Instantiate(uiBatttleController.objCanvasTutorial);
                uiTutorialLevel0 = objTemp.GetComponent<UITutorialLevel0>();
                uiTutorialLevel0.Init();
                for (int i = 0; i < uiBatttleController.listElementCardBattle.Count; i++)
                {
                    //Control orderLayer for elementCard.
                    listCanvasElementCards.Add(uiBatttleController.listElementCardBattle[i].gameObject.AddComponent<Canvas>());
                    // Each card gets its own Canvas with overridden sorting so it draws above the
                    // overlay. listCanvasElementCards keeps the same order as
                    // listElementCardBattle, and later steps index the two lists in parallel.
                    listCanvasElementCards[i].overrideSorting = true;
                    listCanvasElementCards[i].sortingOrder = orderLayerTutorial;
                    listCanvasElementCards[i].sortingLayerName = nameLayerTutorial;
                }
                sceneController.uiBattleController.btnPause.gameObject.SetActive(false);
                stepCurrent++;
                // handle NPC to say something, first step
                uiTutorialLevel0.SetActiveHand(false);
                uiTutorialLevel0.txtNPC.text = string.Empty;
                uiTutorialLevel0.objNPC.SetActive(true);
                ShowAniTxt(txtStep1RecommendSummonHero);
                break;
            case 1:
                // second step
                for (int i = 0; i < uiBatttleController.listElementCardBattle.Count; i++)
                {
                    listCanvasElementCards[i].sortingOrder = 1;
                }
                //Control orderLayer for UI MANA
                canvasMana = uiBatttleController.uiManaController.gameObject.AddComponent<Canvas>();
                canvasMana.overrideSorting = true;
                canvasMana.sortingOrder = orderLayerTutorial;
                canvasMana.sortingLayerName = nameLayerTutorial;
                stepCurrent++;
                // handle NPC to say something, second step
                uiTutorialLevel0.txtNPC.text = string.Empty;
                ShowAniTxt(txtStep2RecommendCostsSummoning);
                break;
            case 2:
                canvasMana.sortingOrder = 1;
                // third step, upgrade mana for user can summon characters.
                isCheckTutSpawnCharacter = true;
                uiTutorialLevel0.SetActiveMaskALL(false);
                // active control shoot for user
                canvasMana.gameObject.AddComponent<GraphicRaycaster>();
                // The battle itself only starts here, after the two explanation steps.
                EventGamePlayManager.instance.SendRequestStartGame();
                break;
            case 3:
                // A time scale of 0 freezes the battle while the prompt is shown; ShowAniTxt still
                // animates because its tween ignores time scale.
                Time.timeScale = 0;
                uiTutorialLevel0.SetActiveMaskALL(true);
                // forth step
                for (int i = 0; i < uiBatttleController.listElementCardBattle.Count; i++)
                {
                    listCanvasElementCards[i].sortingOrder = orderLayerTutorial;
                    uiBatttleController.listElementCardBattle[i].gameObject.AddComponent<GraphicRaycaster>();
                    isCheckTutSpawnedCharacter = true;
                }
                // Flipping the x scale mirrors the NPC and its text box; step 8 flips them back
                // and step 10 mirrors them again.
                uiTutorialLevel0.objNPC.transform.localScale = new Vector3(-1, 1, 1);
                uiTutorialLevel0.objTxt.transform.localScale = new Vector3(-1, 1, 1);
                // handle NPC to say something, third step
                ShowAniTxt(txtStep3SummonHeroe);

                // handle hand of user show where.
                uiTutorialLevel0.SetActiveHand(true);
                
                // check who will show index like a hand;
                int tempIndex = 0;
                // Points the hand at the last card whose hero is Hit, or at card 0 when no card
                // matches.
                for (int i = 0; i < listCanvasElementCards.Count; i++)
                {
                    if (uiBatttleController.listElementCardBattle[i].idHero == (int)IDHeroes.Hit)
                    {
                        tempIndex = i;
                    }
                }
                uiTutorialLevel0.SetPositionHand(listCanvasElementCards[tempIndex].transform.position);
                break;
            case 4:
                // fifth step, spawned character;
                Time.timeScale = 1;
                for (int i = 0; i < uiBatttleController.listElementCardBattle.Count; i++)
                {
                    listCanvasElementCards[i].sortingOrder = 1;
                    listCanvasElementCards[i].overrideSorting = false;
                }
                uiTutorialLevel0.SetActiveMaskALL(false);
                uiTutorialLevel0.SetActiveHand(false);
                // active condition;
                isCheckActiveS3Character = true;
                break;
            case 5:
                // sixth step;
                uiTutorialLevel0.SetActiveMaskALL(true);
                uiTutorialLevel0.objMaskDark.SetActive(false);
                uiTutorialLevel0.SetActiveHand(true);
                uiTutorialLevel0.SetPositionHand(sceneController.listPlayerController[0].listCharacter[0].transform.position);
                Time.timeScale = 0;
                // Step 5 advances itself, so the next RequestNextTut, which is allowed at 6, runs
                // step 6.
                stepCurrent += 1;
                // handle NPC to say something, forth step;
                ShowAniTxt(txtStep4RecommendS3);
                break;
            case 6:
                // seventh step;
                uiTutorialLevel0.objNPC.SetActive(false);
                isCheckActivedS3Character = true;
                Time.timeScale = 0;
                isCheckClickHeroes = true;
                break;
            case 7:
                // eighth, active 3 set;
                uiTutorialLevel0.SetActiveMaskALL(false);
                uiTutorialLevel0.objMaskDark.SetActive(true);
                uiTutorialLevel0.objNPC.SetActive(true);
                Time.timeScale = 1;
                // active condition;
                isCheckTutUpgradeBase = true;
                break;
            case 8:
                // nineth, Show Upgrade 3 Field
                Time.timeScale = 0;
                uiTutorialLevel0.SetActiveMaskALL(true);
                canvasMana.sortingOrder = orderLayerTutorial;
                // active condition;
                isCheckTutUpgradedBase = true;
                uiTutorialLevel0.objNPC.transform.localScale = new Vector3(1, 1, 1);
                uiTutorialLevel0.objTxt.transform.localScale = new Vector3(1, 1, 1);
                // handle NPC to say something, case 5;
                ShowAniTxt(txtStep6RecommendUpgradeBase);
                uiTutorialLevel0.SetActiveHand(true);
                uiTutorialLevel0.SetPositionHand(uiBatttleController.uiManaController.btUpManaMax.transform.position);
                break;
            case 9:
                // tenth active magic spell;
                Time.timeScale = 1;
                uiTutorialLevel0.SetActiveMaskALL(false);
                canvasMana.sortingOrder = 1;
                // active condition;
                isCheckTutActiveSMagicSpell = true;
                //active mana;
                uiTutorialLevel0.SetActiveHand(false);
                // CheckActiveMagicSpell then polls the same skill builder until
                // isAbleToActiveSkill turns true.
                sceneController.listPlayerController[0].skillBuilder.ActivetSkillLateMinute(1);
                break;
            case 10:
                // Eleventh Show Magic Spell;
                Time.timeScale = 0;
                uiTutorialLevel0.SetActiveMaskALL(true);
                // Control orderLayer for magic spell
                canvasMagicSpell = sceneController.uiBattleController.uiMagicSkillController.btSkill.gameObject.AddComponent<Canvas>();
                canvasMagicSpell.overrideSorting = true;
                canvasMagicSpell.sortingLayerName = nameLayerTutorial;
                canvasMagicSpell.sortingOrder = orderLayerTutorial;
                sceneController.uiBattleController.uiMagicSkillController.btSkill.gameObject.AddComponent<GraphicRaycaster>();
                // active condition;
                isCheckTutActivedSMagicSpell = true;
                uiTutorialLevel0.objNPC.transform.localScale = new Vector3(-1, 1, 1);
                uiTutorialLevel0.objTxt.transform.localScale = new Vector3(-1, 1, 1);
                ShowAniTxt(txtStep7ActiveSillBase);
                uiTutorialLevel0.SetActiveHand(true);
                uiTutorialLevel0.SetPositionHand(this.uiBatttleController.uiMagicSkillController.btSkill.transform.position);
                break;
            case 11:
                // Twelfth End;
                Time.timeScale = 1;
                uiTutorialLevel0.SetActiveMaskALL(false);
                canvasMagicSpell.sortingOrder = 1;
                // Completion is saved only here, at step 11; until then IsTutorialed keeps
                // reporting false on level 0.
                SaveCompleteTut();
                uiTutorialLevel0.SetActiveHand(false);
                canvasMana.overrideSorting = false;
                canvasMagicSpell.overrideSorting = false;
                break;
        }
    }

    private void ShowAniTxt(string str)
    {
        // Killing the previous tween stops an unfinished line from overwriting the new one.
        if (tempDoTween != null) tempDoTween.Kill();
        uiTutorialLevel0.txtNPC.text = string.Empty;
        // Types the text over 1 second with rich text enabled; SetUpdate(true) runs the tween on
        // unscaled time, so it plays while Time.timeScale is 0.
        tempDoTween = uiTutorialLevel0.txtNPC.DOText(str, 1, true).SetUpdate(true);
    }
    #endregion


    #region function for check NextTut
    private void NextState()
    {
        EventGamePlayManager.instance.SendRequestStartGame();
    }
    /// <summary>
    /// hàm trả về đã hoàn thành Tut chưa;
    /// True : hoàn thành rồi;
    /// False : chưa hoàn thành;
    /// </summary>
    private bool IsTutorialed()
    {
        int completed = PlayerPrefs.GetInt("tutorialLevel0", 0);
        // Any level index above 0 skips the tutorial whatever the saved flag says; on level 0 the
        // "tutorialLevel0" flag decides, and 0 or a missing value means not done.
        if (sceneController.levelCampaign > 0) return true;
        if (completed == 0) return false;
        return true;
    }
    // next step tut available
    private void RequestNextTut()
    {
        // Only these steps wait for an outside request; at any other step the request is ignored,
        // so polled conditions cannot be skipped.
        if (stepCurrent == 1 || stepCurrent == 2 || stepCurrent == 6)
            NextStepTut();
    }
    private void SaveCompleteTut()
    {
        PlayerPrefs.SetInt("tutorialLevel0", 1);
        // Save writes the flag to disk right away.
        PlayerPrefs.Save();
    }
    #endregion
}
