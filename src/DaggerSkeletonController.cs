/*
 * Skeleton's thrown weapon: it switches its rigidbody to Dynamic before the base launch, so the
 * physics engine moves it after it is fired.
 */
using UnityEngine;

public class DaggerSkeletonController : BaseWeaponController
{
    public DaggerSkeletonController()
    {
    }

    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        this.rig2d.bodyType = RigidbodyType2D.Dynamic;
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
    }
}
