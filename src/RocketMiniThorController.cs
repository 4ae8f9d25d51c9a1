/*
 * Mini thor rocket: a pooled projectile with two flight phases. StartFireWithEngleAndSpeed
 * launches it upward, and Update then watches its height. Once the rocket is within 0.5 of
 * targetUp, it stops and is relaunched through the base method at the dive angle and speedDown.
 * Hitting a platform, an enemy character or a tower ends the flight; the explosion effect shows
 * for timeDisableFx seconds and then the object is deactivated. At high star levels an enemy
 * character that is hit may also be knocked back.
 */
using App;
using UnityEngine;

public class RocketMiniThorController : BaseWeaponController
{
    public GameObject objFxS3;

    public GameObject objRocket;

    public GameObject objFxS3Trailer;

    private bool isMoveUp;

    public float engleDown = 300f;

    private float targetUp = 6.5f;

    private float timeDisableFx = 2f;

    private int dirNow = -1;

    private float speedDown = 12f;
    private int starActiveKnockBack = 4;
    private float distanceKnockBack = 1.5f;

    protected override void Update()
    {
        base.Update();
        if (isMoveUp)
        {
            MoveToTargetUp();
        }
    }

    /// <summary>
    /// OnEnable restores the visuals that the previous explosion hid, because the object is reused
    /// from the pool.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        if (objFxS3 != null)
        {
            objFxS3.SetActive(false);
        }
        if (objRocket != null)
        {
            objRocket.SetActive(true);
        }
        if (objFxS3Trailer != null)
        {
            objFxS3Trailer.SetActive(true);
        }
    }

    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
        isMoveUp = true;
        // The direction is stored so the dive launch uses the same facing.
        dirNow = dir;
    }

    private void MoveToTargetUp()
    {
        float distance = targetUp - mTrans.position.y;
        // Example: with targetUp 6.5 and the rocket at y 6.1, distance is 0.4, so the rocket
        // switches to diving. A rocket that is already above 6.5 switches at once.
        if (distance <= 0.5f)
        {
            isMoveUp = false;
            rig2d.velocity = Vector2.zero;
            base.StartFireWithEngleAndSpeed(mTrans.position, dirNow, engleDown, speedDown, characterController, damageCurrent);
        }
    }

    public override void ColliderFlatform()
    {
        isFire = false;
        StartCoroutine(DiableFxS3());
    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }
        BaseCharacterController tmpCharacter = gameobj.GetComponent<BaseCharacterController>();
        // A friendly character is ignored and the rocket keeps flying. Any other hit ends the
        // flight, even one on an object that has no controller.
        if (tmpCharacter != null && tmpCharacter.idPlayer == characterController.idPlayer)
        {
            return;
        }
        isFire = false;
        StartCoroutine(DiableFxS3());
        if (tmpCharacter == null)
        {
            return;
        }
        tmpCharacter.AddHP(-damageCurrent);
        if (IsActiveKnockBack())
        {
            int dir = -1;
            // The knockback pushes opposite to the owner's directionTower: -1 gives a push of 1,
            // and any other value gives -1.
            if (characterController.directionTower == -1)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }
            tmpCharacter.characterBehaviorController.KnockedBack(distanceKnockBack, dir);
        }

    }

    public override void ColliderTargetTower(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }
        TowerController tmpTower = gameobj.GetComponent<TowerController>();
        // The rocket ignores its own side's tower. Any other tower hit ends the flight.
        if (tmpTower != null && tmpTower.idTower == characterController.idPlayer)
        {
            return;
        }
        isFire = false;
        StartCoroutine(DiableFxS3());
        if (tmpTower == null)
        {
            return;
        }
        tmpTower.AddHp(-damageCurrent);
    }
    private System.Collections.IEnumerator DiableFxS3()
    {
        // Hides the rocket, shows the explosion and freezes the body, so the effect stays in place
        // while it plays.
        objFxS3.SetActive(true);
        objFxS3Trailer.SetActive(false);
        objRocket.SetActive(false);
        box2D.enabled = false;
        rig2d.bodyType = RigidbodyType2D.Kinematic;
        rig2d.velocity = Vector2.zero;
        yield return Yielders.Get(timeDisableFx);
        objFxS3Trailer.SetActive(true);
        // The trailer is switched back on before deactivation, so the next use starts with it
        // visible.
        objFxS3.SetActive(false);
        mGameObj.SetActive(false);
    }

    private bool IsActiveKnockBack()
    {
        // Knockback needs a star level of at least 4. After that, a roll from 0 to 100 inclusive
        // must not exceed the passive rate. For example, a rate of 30 passes on rolls 0 to 30,
        // which is 31 of the 101 outcomes.
        if (characterController.infoParameter.star < starActiveKnockBack)
        {
            return false;
        }
        float rate = characterController.GetRateUpSkillPassive(starActiveKnockBack);
        int random = UnityEngine.Random.Range(0, 101);
        if (random > rate)
        {
            return false;
        }
        return true;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Clearing the climb flag stops a pooled rocket from continuing its climb when it is
        // enabled again.
        isMoveUp = false;
    }
}
