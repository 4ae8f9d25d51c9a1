/*
 * Base state-machine driver: updates reach the current state only once isInit is true, and a
 * transition ends the old state before starting the next.
 */
using UnityEngine;

public class StateControllerFsm : MonoBehaviour
{
    public StateFsm currentState;
    public bool isInit;

    public virtual void Init()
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

    public virtual void TransitionToState(StateFsm nextState)
    {
        currentState.EndState();
        currentState = nextState;
        nextState.StartState();
    }
}
