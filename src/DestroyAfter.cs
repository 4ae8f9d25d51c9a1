/*
 * Returns this object to its pool a set number of seconds after each enable.
 */
using UnityEngine;

public class DestroyAfter : MonoBehaviour
{
    [SerializeField]
    private float time;

    void OnEnable()
    {
        Invoke("Off", time);
    }

    void Off()
    {
        ObjectPoolExtensions.Recycle(gameObject);
    }
}
