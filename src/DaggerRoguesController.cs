/*
 * A thrown dagger. After the inherited launch it flips its sprite by x scale to match the throw
 * direction. On hitting the ground it stops, freezes, and deactivates after timeExplosion.
 */
using System.Collections;
using UnityEngine;

public class DaggerRoguesController : BaseWeaponController
{
    public float timeExplosion= 0.2f;
    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
        // For dir -1 the scale is x 1. Otherwise it is x -1 only when dirArrow, as left by the
        // base call, points left; in all remaining cases the scale is left as it was.
        if (dir == -1)
        {
            tempVector3.x = 1;
            tempVector3.y = 1;
            mTrans.localScale = tempVector3;
        }
        else if (dirArrow.x < 0)
        {
            tempVector3.x = -1;
            tempVector3.y = 1;
            mTrans.localScale = tempVector3;
        }
    }

    public override void ColliderFlatform()
    {
        isFire = false;
        box2D.enabled = false;
        FunctionHelper.ShowDebugColorRed("cham flat form");
        StartCoroutine(HideWeapon());
    }

    IEnumerator HideWeapon()
    {
        box2D.enabled = false;
        rig2d.velocity = Vector2.zero;
        rig2d.bodyType = RigidbodyType2D.Static;
        // The dagger stays visible where it landed for this delay before it is hidden.
        yield return Yielders.Get(timeExplosion);
        mGameObj.SetActive(false);
    }


}
