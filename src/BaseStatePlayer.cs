/*
 * One AI state for a player. Each UpdateState runs every action's Act, then checks the
 * transitions, and about every 0.1 seconds calls the UpdateTime hook. Init must run first to link
 * the PlayerController and its StatePlayerController.
 */
using UnityEngine;

public class BaseStatePlayer : MonoBehaviour
{
    public BaseActionPlayer[] actions;
    public TransitionPlayer[] transitions;
    public PlayerController playerController;
    public StatePlayerController stateController;
    protected bool isInit;

    private float timeCount;
    private float TIME_UPDATE = 0.1f;


    public virtual void Init(PlayerController playerController)
    {
        this.playerController = playerController;
        stateController = playerController.stateController;
        isInit = true;
    }

    public virtual void StartState()
    {

    }

    public virtual void UpdateState()
    {
        if (!isInit)
        {
            return;
        }
        DoAction();
        CheckTransitions();

        // The timer is reset to zero rather than reduced by 0.1, so any time past the threshold is
        // dropped.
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
        {
            return;
        }
        for (int i = 0; i < actions.Length; i++)
        {
            actions[i].Act();
        }
    }

    public virtual void CheckTransitions()
    {
        if (transitions == null)
        {
            return;
        }

        FunctionHelper.ShowDebug(transitions.Length, "Length transitions");

        // Every transition calls TransitionToState with either its true or its false state, so
        // when there are several entries the last one processed sets the state.
        for (int i = 0; i < transitions.Length; i++)
        {
            bool isTrue = transitions[i].decision.IsDecide();
            if (isTrue)
            {
                stateController.TransitionToState(transitions[i].trueState);
            }
            else
            {
                stateController.TransitionToState(transitions[i].falseState);
            }
        }
    }
}
