/*
 * State contract: binding to a controller, plus start, per-update and end hooks.
 */
using UnityEngine;

public abstract class StateFsm : MonoBehaviour
{
    public abstract void Init(StateControllerFsm stateController);

    public abstract void StartState();

    public abstract void UpdateState();

    public abstract void EndState();
}
