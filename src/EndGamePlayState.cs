/*
 * Game-play state whose init, start, update and end hooks all do nothing.
 */
using UnityEngine;

public class EndGamePlayState : StateFsm
{
    public override void EndState()
    {
    }

    public override void Init(StateControllerFsm stateController)
    {
    }

    public override void StartState()
    {
    }

    public override void UpdateState()
    {
    }
}
