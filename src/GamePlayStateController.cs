/*
 * Game-play state controller that creates and starts the intro state, then passes each UpdateState
 * call on to the current state once Init has run.
 */
using UnityEngine;

public class GamePlayStateController : StateControllerFsm
{
    public IntroGamePlayState introState;
    public TutorialGamePlayState tutorialState;
    public EndGamePlayState endGameState;

    public SceneCampaignController sceneController
    {
        get; set;
    }
    /// <summary>
    /// sceneController must be assigned before Init, because IntroGamePlayState.Init copies it.
    /// </summary>
    public override void Init()
    {
        introState = gameObject.AddComponent<IntroGamePlayState>();
        tutorialState = gameObject.AddComponent<TutorialGamePlayState>();


        introState.Init(this);
        tutorialState.Init(this);
        currentState = introState;

        introState.StartState();
        isInit = true;
    }

    public override void UpdateState()
    {
        if (!isInit)
        {
            return;
        }
        currentState.UpdateState();
    }

}
