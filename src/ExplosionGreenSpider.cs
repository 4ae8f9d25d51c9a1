/*
 * Pooled explosion effect: HideObj waits timeHide seconds and then deactivates the object.
 * OnDisable then stores it back in the green-spider explosion pool.
 */
using System.Collections;
using UnityEngine;

public class ExplosionGreenSpider : MonoBehaviour
{
    public float timeHide = 1f;

    private void OnDisable()
    {
        ObjectPoolManager.instance.dicPoolObjectInGame[(int)TYPE_OBJ_IN_GAME.EXPLOSION_SPIDER_GREEN].Store(gameObject);
    }

    public void HideObj()
    {
        StartCoroutine(IEHideObj());
    }

    private IEnumerator IEHideObj()
    {
        yield return Yielders.Get(timeHide);
        gameObject.SetActive(false);
    }
}
