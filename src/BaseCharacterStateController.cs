/*
 * Runs a character's finite state machine. InitConstant builds actions, then decisions, then
 * states, because a state's Init reads the action and decision already created. StartFSM enters
 * introState and must run before UpdateState, since currentState starts null. The controller
 * passes each update to the current state and performs every switch.
 */
using UnityEngine;

public class BaseCharacterStateController : MonoBehaviour
{
    public BaseCharacterController characterController { get; set; }

    [Header("CURRENT")]
    [Space(10)]
    public BaseCharacterState currentState;
    /// <summary>
    /// Means "stay in the current state"; it is null, so a null target state never triggers a
    /// switch.
    /// </summary>
    public BaseCharacterState remainState;


    [Header("ACTION")]
    [Space(10)]
    public BaseCharacterAction moveToTowerAction;

    [Header("STATE")]
    [Space(10)]
    public BaseCharacterState introState;
    public BaseCharacterState moveToTowerState;
    public BaseCharacterState attackState;


    [Header("DECISION")]
    [Space(10)]
    public BaseCharaterDecision attackEnemyDecide;

    public bool isInit = false;

    public virtual void InitConstant(BaseCharacterController controller)
    {

        characterController = controller;
        InitAction();
        InitDecide();
        InitState();

        remainState = null;

        isInit = true;
    }

    public virtual void InitState()
    {
        // All three states are added before any Init runs, because MoveToTowerStateCharacter.Init
        // reads attackState.
        introState      = gameObject.AddComponent<IntroStateCharacter>();
        moveToTowerState= gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState     = gameObject.AddComponent<AttackCharacterState>();
        introState.Init        (characterController);
        moveToTowerState.Init  (characterController);
        attackState.Init       (characterController);
    }


    public virtual void InitAction()
    {
        moveToTowerAction = gameObject.AddComponent<MoveToTowerAction>();
        moveToTowerAction.Init(characterController);
    }


    public virtual void InitDecide()
    {
        attackEnemyDecide         = gameObject.AddComponent<AttackCharacterDecide>();
        attackEnemyDecide.Init    (characterController);
    }

    public virtual void StartFSM()
    {
        currentState = introState;
        introState.StartState();
    }


    public virtual void UpdateState()
    {
        if (!isInit) return;
        currentState.UpdateState();
    }

    public virtual void TransitionToState(BaseCharacterState nextState)
    {

        // Any other target, including the current state itself, ends the current state and starts
        // the next one, which restarts a repeated state.
        if (nextState != remainState)
        {
            currentState.EndState();

            currentState = nextState;

            nextState.StartState();


        }

    }

}
