/*
 * Holds a player's current AI state and passes UpdateState on to it. Init runs the action,
 * decision and state setup hooks in that order, then starts in the idle state.
 */
using UnityEngine;

public class StatePlayerController : MonoBehaviour
{

    [Header("CURRENT")]
    [Space(10)]
    public BaseStatePlayer currentState;
    public BaseStatePlayer remainState;

    [Header("ACTION")]
    [Space(10)]
    public BaseCharacterAction attackAction;

    [Header("STATE")]
    [Space(10)]
    public BaseStatePlayer idleState;

    [Header("DECISION")]
    [Space(10)]
    public BaseCharaterDecision dropCharacterDecide;

    public PlayerController playerController { get; set; }

    public bool isInit;

    public virtual void Init(PlayerController controller)
    {
        playerController = controller;
        InitAction();
        InitDecide();
        InitState();

        currentState = idleState;
        remainState = null;

        idleState.StartState();

        isInit = true;
    }

    public virtual void InitState()
    {
        // The idle state is created at runtime as an IdleState component, replacing any reference
        // set in the inspector.
        idleState = gameObject.AddComponent<IdleState>();
        idleState.Init(playerController);
    }

    public virtual void InitAction()
    {

    }

    public virtual void InitDecide()
    {

    }

    public virtual void UpdateState()
    {
        if (!isInit)
        {
            return;
        }
        currentState.UpdateState();
    }

    public virtual void TransitionToState(BaseStatePlayer nextState)
    {
        // remainState is null after Init, so a null next state is ignored. Any other state becomes
        // current and is started again, even if it is already the current state.
        if (nextState != remainState)
        {
            currentState = nextState;
            nextState.StartState();
        }

    }
}
