/*
 * Base for transition conditions: IsDecide picks a transition's true or false state, once Init has
 * stored the PlayerController.
 */
using UnityEngine;

public abstract class BaseDecidePlayer : MonoBehaviour
{
    protected PlayerController playerController;
    protected bool isInit;

    public abstract bool IsDecide();

    public virtual void Init(PlayerController controller)
    {
        isInit = true;
        playerController = controller;
    }
}
