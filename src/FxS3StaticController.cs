/*
 * Holds the inspector-set spawn transforms for the short-attack projectiles. Init copies their
 * count into numberFx and caches the game object.
 */
using System.Collections.Generic;
using UnityEngine;

public class FxS3StaticController : MonoBehaviour
{
    public List<Transform> listTransFX = new List<Transform>();
    public int numberFx = 0;

    public GameObject mObj { get; set; }

    public void Init()
    {
        numberFx = listTransFX.Count;
        mObj = gameObject;
    }

    public void Fire(Vector3 posTarget, float speed, BaseCharacterController characterController, float damage, int dir)
    {
        
    }
}
