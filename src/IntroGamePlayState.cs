/*
 * Intro game-play state that shows the in-game mask on start, waits one second, hides the mask and
 * hands control to the tutorial state.
 */
using UnityEngine;
using System.Collections;

public class IntroGamePlayState : StateFsm
{
    protected SceneCampaignController sceneController;
    protected GamePlayStateController stateController;

    public override void EndState()
    {
    }

    
    public override void Init(StateControllerFsm stateController)
    {
        // The cast throws unless the controller is a GamePlayStateController; the scene controller
        // is copied at this point, so it must already be set.
        this.stateController = (GamePlayStateController)stateController;
        sceneController = this.stateController.sceneController;
    }

    public override void StartState()
    {
        sceneController.uiBattleController.objMaskInGame.SetActive(true);
        StartCoroutine(ChangeStateTut());
    }

    protected IEnumerator ChangeStateTut()
    {
        yield return Yielders.Get(1f);
        sceneController.uiBattleController.objMaskInGame.SetActive(false);
        stateController.TransitionToState(stateController.tutorialState);
    }

    public override void UpdateState()
    {
    }
}
