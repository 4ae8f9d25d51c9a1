/*
 * Base for the per-frame behaviours a state runs: Init stores the owning controller and marks the
 * action ready, and subclasses implement Act.
 */
using UnityEngine;

public abstract class BaseCharacterAction : MonoBehaviour
{

    protected BaseCharacterController characterController;
    protected bool isInit;
    public abstract void Act();

    public void Init(BaseCharacterController controller)
    {
        characterController = controller;
        isInit = true;
    }

    public virtual void StartAction()
    {

    }
}
