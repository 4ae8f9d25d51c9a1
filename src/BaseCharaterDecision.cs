/*
 * Base for the conditions that state transitions check: Init stores the controller, and subclasses
 * answer IsDecide.
 */
using UnityEngine;

public abstract class BaseCharaterDecision : MonoBehaviour
{

    protected BaseCharacterController characterController;
    protected bool isInit;
    public abstract bool IsDecide();


    public virtual void Init(BaseCharacterController controller)
    {
        isInit = true;
        this.characterController = controller;
    }
}
