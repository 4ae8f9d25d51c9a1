/*
 * Runs the champion's entry. It restarts the skeleton on the buff animation and gives each
 * character in its player's list a timed damage reduction. After the buff clip ends, it switches
 * to the move-to-tower state. The appear sound plays only for player 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroChampion : IntroStateCharacter
{
    string strAniBuff = "buff";
    ChampionController championController ;

    public override void StartState()
    {
        // Clearing the skeleton state makes the buff clip start at once, with nothing left over.
        characterController.aniController.aniSkeleton.ClearState();
        characterController.aniController.PlayAnim(strAniBuff, false);
        // Started after PlayAnim, because the coroutine reads the current clip's length before its
        // first yield.
        StartCoroutine(ChangeStateMoveToTower());
        if (championController == null)
        {
            championController = (ChampionController)characterController;
        }
        // The reduction amount and duration come from the champion's own fields, and the
        // champion's id is passed with each call.
        for (int i = 0; i < characterController.playerController.listCharacter.Count; i++)
        {
            characterController.playerController.listCharacter[i].characterBehaviorController.ActiveReduceDamage(characterController.idCharacter ,championController.quantityReduceDamage, championController.timeActiveReduceDamage);
        }

        // Only player 0's champion plays the appear sound.
        if (characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.CHAMPION_APPEAR_SOUND);
    }

    protected override IEnumerator ChangeStateMoveToTower()
    {
        timeIntro = characterController.aniController.GetTimeAniCurrent();
        FunctionHelper.ShowDebugColor(timeIntro);
        yield return new WaitForSeconds(timeIntro);
        // Runs once the buff clip's duration has passed.
        stateController.TransitionToState(stateController.moveToTowerState);
    }
}
