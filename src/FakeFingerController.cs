/*
 * Init hides the finger object assigned in objFinger.
 */
using UnityEngine;

public class FakeFingerController : MonoBehaviour
{
    public GameObject objFinger;

    public void Init()
    {
        objFinger.SetActive(false);
    }
}
