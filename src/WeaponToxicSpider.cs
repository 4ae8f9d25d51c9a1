/*
 * Spider toxic weapon: a pooled effect that stays in place rather than a moving projectile, so
 * Update does nothing. StartActiveWeapon sets the owner, flips the weapon to face the given
 * direction and activates it. After timeDisable seconds, it turns the weapon off and clears
 * isFire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponToxicSpider : BaseWeaponController
{
    public Transform transFx;
    public float timeDisable = 0.8f;
    public override void InitConstant(int id)
    {
        this.id = id;
        mTrans = transform;
        mGameObj = gameObject;
        // All scale axes start at 1; only the sign of x changes later.
        dirArrow.x = 1f;
        dirArrow.y = 1f;
        dirArrow.z = 1f;
        isInit = true;
    }

    protected override void Update()
    {

    }

    public void StartActiveWeapon(BaseCharacterController characterController, int dir)
    {
        this.characterController = characterController;
        // A dir of -1 makes the x scale positive, and any other dir makes it negative. Flipping
        // the sign keeps the size unchanged.
        if (dir == -1)
        {
            if (dirArrow.x < 0)
            {
                dirArrow.x *= -1f;
            }
        }
        else
        {
            if (dirArrow.x > 0)
            {
                dirArrow.x *= -1f;
            }
        }
        mTrans.localScale = dirArrow;
        transFx.localScale = dirArrow;
        mGameObj.SetActive(true);
        // The coroutine is started after activation, because Unity cannot start a coroutine on an
        // inactive object.
        StartCoroutine(DisableWeapon(timeDisable));
        isFire = true;
    }

    private IEnumerator DisableWeapon(float time)
    {
        yield return Yielders.Get(time);
        mGameObj.SetActive(false);
        isFire = false;
    }
}
