/*
 * Runs a hunter bullet that remembers its launch point and deactivates itself once its horizontal
 * travel exceeds the owner's long attack range. Update replaces the base Update and does not call
 * it.
 */
using UnityEngine;

public class BulletHunterController : BaseWeaponController
{
    private Vector3 posStart = new Vector3(0, 0, 0);
    private Vector3 posCurrent = new Vector3(0, 0, 0);
    protected override void Update()
    {
        if (!isFire)
        {
            return;
        }
        UpdateMove();
    }

    /// <summary>
    /// get position starf fire
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="dir"></param>
    /// <param name="engle"></param>
    /// <param name="speed"></param>
    /// <param name="characterController"></param>
    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        // The start point is stored before the base launch so that range checks begin from the
        // firing position.
        posStart = pos;
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
    }

    private void UpdateMove()
    {
        if (!isFire)
        {
            return;
        }
        posCurrent = mTrans.position;
        float dist = posCurrent.x - posStart.x; 
        // Only x travel counts. Example: start x 2 with range 5 → the bullet is disabled past x 7
        // or below -3.
        if(Mathf.Abs(dist) > characterController.infoParameter.rangerAttackLong)
        {
            isFire = false;
            // Clearing isFire stops further checks, and the GameObject is deactivated.
            mGameObj.SetActive(false);
        }
    }
}
