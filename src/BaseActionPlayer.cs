/*
 * Base for per-frame player actions: a state calls Act on each update, and Init must first store
 * the owning PlayerController and set isInit.
 */
using UnityEngine;

public abstract class BaseActionPlayer : MonoBehaviour
{
    protected bool isInit;
    protected PlayerController playerController;


    /// <summary>
    /// Hàm gốc
    /// </summary>
    public abstract void Act();

    public void Init(PlayerController controller)
    {
        playerController = controller;
        isInit = true;
    }

    public virtual void StartAction()
    {

    }
}
