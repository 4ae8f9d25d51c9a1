/*
 * Pooled projectile that flies in a straight line to a fixed point at currentSpeed per frame,
 * rotated once at Fire to face that point. isFire gates both movement and hits. Hitting an enemy
 * character or tower applies damageCurrent and deactivates the projectile, and OnDisable then
 * returns it to the pool keyed by id. OnEnable turns the collider off and sets the rigidbody to
 * kinematic, so Fire must be called after activation.
 */
using UnityEngine;

public class WeaponS2KingFrozenController : BaseWeaponController
{
    Vector3 posTarget = new Vector3(0, 0, 0);
    Vector3 directionTarget = new Vector3(0, 0, 0);

    //OverRide
    #region
    protected override void OnEnable()
    {
        if (box2D != null)
        {
            box2D.enabled = false;
        }

        if (rig2d != null)
        {
            rig2d.bodyType = RigidbodyType2D.Kinematic;
        }
    }

    protected override void OnDisable()
    {
        // Clearing isFire here means a pooled projectile never resumes flight without a new Fire
        // call.
        isFire = false;
        ObjectPoolManager.instance.dicPoolObjectInGame[id].Store(mGameObj);
    }

    public override void ColliderFlatform()
    {
        // Platform contact stops movement, but the projectile stays active where it is.
        isFire = false;
    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }

        BaseCharacterController tempController = gameobj.GetComponent<BaseCharacterController>();

        // Hitting a friendly character is ignored, and the projectile keeps flying.
        if (tempController != null && tempController.idPlayer == characterController.idPlayer)
        {
            return;
        }

        // The projectile stops before the null check, so a collider without a character component
        // halts it with no damage dealt.
        box2D.enabled = false;
        isFire = false;

        if (tempController == null)
        {
            return;
        }

        tempController.AddHP(-damageCurrent);
        mGameObj.SetActive(false);
    }

    public override void ColliderTargetTower(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }

        TowerController tempTower = gameobj.GetComponent<TowerController>();

        // The projectile passes through its own side's tower, matched by idTower against idPlayer.
        if (tempTower != null && tempTower.idTower == characterController.idPlayer)
        {
            return;
        }

        box2D.enabled = false;
        isFire = false;

        if (objFxCollider != null)
        {
            objFxCollider.SetActive(true);
        }

        if (tempTower == null)
        {
            return;
        }

        tempTower.AddHp(-damageCurrent);
        mGameObj.SetActive(false);
    }
    #endregion
    public override void InitConstant(int id)
    {
        if (isInit)
        {
            return;
        }
        base.InitConstant(id);
    }

    //Fire
    #region
    public void Fire(Vector3 posTarget, float speed, float damage, float dir, BaseCharacterController characterController)
    {
        isFire = true;
        this.posTarget = posTarget;
        damageCurrent = damage;
        currentSpeed = speed;
        this.characterController = characterController;

        box2D.enabled = true;

        // Direction is the target minus the current position, taken before any movement.
        directionTarget = -mTrans.position + posTarget;

        tempVector3 = directionTarget;

        // For a direction of (-1, 1, 0), the z-angle is 135 and the y-angle is 180, so the
        // left-facing branch below gives euler angles of (0, 180, -135).
        float engleLocalZ = Mathf.Atan2(tempVector3.y, tempVector3.x) * Mathf.Rad2Deg;
        float engleLocalY = Mathf.Atan2(tempVector3.z, tempVector3.x) * Mathf.Rad2Deg;

        // Đặt lại các trục x, y, z để đảm bảo viên đạn luôn quay đúng
        tempVector3.x = 0;
        tempVector3.y = -engleLocalY;
        tempVector3.z = engleLocalZ;

        if (directionTarget.x < 0)
        {
            tempVector3.x = 0;
            tempVector3.y = engleLocalY;
            tempVector3.z = -engleLocalZ;
        }


        mTrans.eulerAngles = tempVector3;
    }
    #endregion
    protected override void  Update()
    {
        if (!isFire)
        {
            return;
        }

        // Speed is a distance per frame, not scaled by frame time.
        mTrans.position = Vector3.MoveTowards(mTrans.position, posTarget, currentSpeed);
        // Arrival within 0.1 units deactivates the projectile, returning it to the pool.
        if (Vector3.Distance(mTrans.position, posTarget) <= 0.1f)
        {
            isFire = false;
            mGameObj.SetActive(false);
        }
    }
}
