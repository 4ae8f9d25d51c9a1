/*
 * Flips a champion weapon horizontally before the base launch: x scale is -1 when fired with dir
 * -1, and scale is 1,1,1 otherwise.
 */
using UnityEngine;

public class WeaponChampoin : BaseWeaponController
{
    /// <summary>
    /// override trail renderer
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="dir"></param>
    /// <param name="engle"></param>
    /// <param name="speed"></param>
    /// <param name="characterController"></param>
    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        // The scale is set on every launch, so a flip from an earlier launch never carries over.
        if (dir == -1)
        {
            tempVector3 = Vector3.one;
            tempVector3.x = -1;
            mTrans.localScale = tempVector3;
        }
        else
        {
            tempVector3 = Vector3.one;
            mTrans.localScale = tempVector3;
        }
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
    }
}
