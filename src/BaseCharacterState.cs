/*
 * Base state of the character state machine. While this state is current, the state controller
 * calls UpdateState, which runs every action, then checks each transition, and calls UpdateTime
 * about every 0.1 seconds.
 */
using UnityEngine;

public class BaseCharacterState : MonoBehaviour
{

    public BaseCharacterAction[] actions;
    public BaseCharactorTransition[] transitions;
    public BaseCharacterController characterController;
    public BaseCharacterStateController stateController;
    protected bool isInit;
    protected bool isStartState;
    float timeCount;
    float TIME_UPDATE = 0.1f;
  

    public virtual void Init( BaseCharacterController characterController)
    {

        this.characterController = characterController;
        stateController = characterController.stateController;
        isInit = true;
    }

    public virtual void StartState()
    {
        isStartState = true;

    }

    public virtual void UpdateState()
    {


        // Nothing runs until Init has bound the controller.
        if (!isInit) return;

        DoAction();
        CheckTransitions();

        // The counter resets to 0, so any time past 0.1 in that frame is dropped.
        timeCount += Time.deltaTime;
        if (timeCount > TIME_UPDATE)
        {
            UpdateTime();

            timeCount = 0;
        }

    }

    public virtual void UpdateTime()
    {
        
    }

    public virtual void DoAction()
    {
        if (actions == null)
            return;
        for (int i = 0; i < actions.Length; i++)
            actions[i].Act();
    }
    public virtual void CheckTransitions()
    {
        if (transitions == null)
            return;
        for (int i = 0; i < transitions.Length; i++)
        {
            // Each transition picks trueState or falseState. A falseState equal to remainState,
            // which is null by default, keeps the current state. With several transitions, a later
            // one can override an earlier switch.
            bool decisionSucceeded = transitions[i].decision.IsDecide();


            if (decisionSucceeded)
            {
                stateController.TransitionToState(transitions[i].trueState);

            }
            else
            {

                stateController.TransitionToState(transitions[i].falseState);

            }
        }
    }

    public virtual void EndState()
    {
        isStartState = false;
        StopAllCoroutines();
    }

}
