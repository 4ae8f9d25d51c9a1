/*
 * Cannon projectile that slides along the ground when it lands: the body turns kinematic, and only
 * vertical velocity is cleared. Character contact is ignored.
 */
using UnityEngine;

public class WeaponOrgeCannonController : BaseWeaponController
{
    public override void ColliderFlatform()
    {
        rig2d.bodyType = RigidbodyType2D.Kinematic;
        Vector2 velocity = rig2d.velocity;
        velocity.y = 0;
        rig2d.velocity = velocity;
    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
    }
}
