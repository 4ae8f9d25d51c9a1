/*
 * Archer arrow. FireS2 sends it in a straight kinematic line, and Update deactivates it once it
 * has travelled the shooter's long range along x. The special shot goes through the base launch
 * with a dynamic body, so gravity applies.
 */
using UnityEngine;

public class WeaponArcherController : BaseWeaponController
{

    bool isFireS2;
    Vector3 posStart = new Vector3(0, 0, 0);
    Vector3 posCurrent = new Vector3(0, 0, 0);
    protected override void Update()
    {
        base.Update();

        if (isFireS2)
        {
            UpdateMove();
        }
    }

    protected override void OnDisable()
    {
        // Clears the straight-flight flag and the velocity whenever the arrow is disabled, which
        // the range check also does.
        isFireS2 = false;
        rig2d.velocity = Vector2.zero;
        base.OnDisable();
    }
    public void FireS2(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController,float damage)
    {
        isFireS2 = true;

        damageCurrent = damage;
        currentEngle = engle;
        currentSpeed = speed;

        this.characterController = characterController;
        isFire = true;
        mTrans.position = pos;
        posStart = pos;
        mGameObj.SetActive(true);

        rig2d.bodyType = RigidbodyType2D.Kinematic;
        box2D.enabled = true;


        // Builds the direction from the angle in degrees, then forces the x sign from dir: dir -1
        // gives positive x and any other dir gives negative x. For example, angle 0, dir 1 and
        // speed 13 give a velocity of (-13, 0).
        dirArrow.x = Mathf.Cos(Mathf.Deg2Rad * engle);
        dirArrow.y = Mathf.Sin(Mathf.Deg2Rad * engle);
        dirArrow.z = 0;

        if (dir == -1)
        {
            if (dirArrow.x < 0)
                dirArrow.x *= -1;
        }
        else
        {
            if (dirArrow.x > 0)
                dirArrow.x *= -1;
        }
        rig2d.velocity = dirArrow *currentSpeed;
    }

    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed,
        BaseCharacterController characterController,float damage)
    {
        rig2d.bodyType = RigidbodyType2D.Dynamic;
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
    }

    void UpdateMove()
    {
        posCurrent = mTrans.position;

        float dist = posCurrent.x - posStart.x;

        // Compares the horizontal travel since launch with the shooter's rangerAttackLong; with a
        // range of 8, the arrow is deactivated once it is more than 8 units from posStart.
        if (Mathf.Abs(dist)> characterController.infoParameter.rangerAttackLong)
        {
            isFire = false;
            isFireS2 = false;
            mGameObj.SetActive(false);

        }

    }
}
