/*
 * Intro state: clears the Spine animation state and plays the intro animation, then a coroutine
 * switches to moveToTowerState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class IntroStateCharacter : BaseCharacterState
{
    protected float timeIntro;
    public float disBlinkFisrt = 3;


    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
    }


    public override void StartState()
    {
        characterController.aniController.aniSkeleton.ClearState();
        characterController.aniController.SetAniIntro();

        StartCoroutine(ChangeStateMoveToTower());

    }

    protected virtual IEnumerator ChangeStateMoveToTower()
    {
        timeIntro = 0;
        // timeIntro is 0, so the wait is as short as Unity allows, yet the switch still happens
        // only after StartState has returned.
        yield return new WaitForSeconds(timeIntro);
        stateController.TransitionToState(stateController.moveToTowerState);
    }
}
