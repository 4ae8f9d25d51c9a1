/*
 * Sky mage projectile that moves as a kinematic body and deactivates itself once its horizontal
 * distance from the launch point exceeds the owner's short attack range. The launch point is
 * stored before the base launch, so every Update while firing can measure how far the projectile
 * has travelled.
 */
using UnityEngine;
using Spine;

public class WeaponSkyMage : BaseWeaponController
{
    private Vector3 posStart = new Vector3(0, 0, 0);
    private Vector3 posCurrent = new Vector3(0, 0, 0);
    public WeaponSkyMage()
    {
    }

    protected override void Update()
    {
        base.Update();
        if (isFire == false)
        {
            return;
        }
        UpdateMove();
    }

    private void UpdateMove()
    {
        posCurrent = mTrans.position;

        float dist = posCurrent.x - posStart.x;

        // e.g. start x 2 and range 4: the projectile is switched off once x goes past 6 or below
        // −2.
        if (Mathf.Abs(dist) > characterController.infoParameter.rangerAttackShort)
        {
            isFire = false;
            mGameObj.SetActive(false);
        }
    }

    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        posStart = pos;
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
        // Set after the base launch, so it overrides any body type chosen there; a kinematic body
        // is not pulled by gravity.
        rig2d.bodyType = RigidbodyType2D.Kinematic;
    }
}
