/*
 * A pooled projectile that flies under 2D physics, damages an enemy character or tower on contact,
 * then shows an impact effect and returns itself to the pool. InitConstant must run once to cache
 * the id, transform and physics components, since firing and pool storage depend on them. A Start
 * method sets damage, owner and velocity, and Update turns the projectile to face its velocity
 * while isFire is set. A hit clears isFire and calls ShowFx, and DisAbleFx later deactivates the
 * object, which makes OnDisable store it in the pool keyed by id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseWeaponController : MonoBehaviour
{

    public GameObject objFxCollider;
    public GameObject objIconWeapon;
    public bool isFire;
    [HideInInspector]
    public Vector3 dirArrow = new Vector3(0, 0, 0);
    protected bool isInit;
    protected Vector3 direction;
    public float timeDisAbleFx = 1f;
    protected Vector3 tempVector3 = new Vector3(0, 0, 0);

    #region value Properties

    public int id { get; set; }
    public Transform mTrans { get; set; }
    public GameObject mGameObj { get; set; }
    public Rigidbody2D rig2d { get; set; }
    public BoxCollider2D box2D { get; set; }
    /// <summary>
    ///  tốc độ cầm nắm hiện tại
    /// </summary>
    public float currentSpeed { get; set; }
    public float currentEngle { get; set; }

    public float damageCurrent { get; set; }

    public BaseCharacterController characterController { get; set; }

    public bool isSkillSpecial { get; set; }

    #endregion


    // Update is called once per frame
    protected virtual void Update()
    {
        if (!isInit)
        {
            return;
        }

        
        if (!isFire)
        {
            return;
        }
        

        // Uses the live rigidbody velocity, so the projectile tilts along its arc as gravity bends
        // it.
        RotationWeapon(rig2d.velocity);
    }


    protected virtual void OnDisable()
    {
        isFire = false;
        // Disabling is how a projectile goes back to the pool, and the pool for its id must exist
        // in ObjectPoolManager.
        ObjectPoolManager.instance.dicPoolWeapon[id].Store(this);
    }

    /// <summary>
    /// Restores the collider, the dynamic body, the hidden impact effect and the visible icon that
    /// ShowFx changed, so a reused projectile starts from a clean state.
    /// </summary>
    protected virtual void OnEnable()
    {
        if (box2D != null)
        {
            box2D.enabled = true;
        }

        if (rig2d != null)
        {
            rig2d.bodyType = RigidbodyType2D.Dynamic;
        }




        if (objFxCollider != null)
        {
            objFxCollider.SetActive(false);
        }

        if (objIconWeapon != null)
        {
            objIconWeapon.SetActive(true);
        }
    }

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag(StringHelper.TAG_CHARACTER))
        {
            ColliderTargetCharacter(collision.gameObject);
        }
        else if (collision.gameObject.CompareTag(StringHelper.TAG_TOWER))
        {
            ColliderTargetTower(collision.gameObject);
        }
        else if (collision.gameObject.CompareTag(StringHelper.TAG_FLATFORM))
        {
            ColliderFlatform();
        }
    }

    /// <summary>
    /// Must run before any Start method, Update or disable, since all of these use the cached
    /// components and the pool id.
    /// </summary>
    public virtual void InitConstant(int id)
    {
        this.id = id;
        mTrans = transform;
        mGameObj = gameObject;
        rig2d = mGameObj.GetComponent<Rigidbody2D>();
        box2D = GetComponent<BoxCollider2D>();
        isInit = true;
    }

    /// <summary>
    /// Bắt đầu bắn (mỗi loại nhỏ có cách tính góc và lực riêng)
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="dir"></param>
    public virtual void StartFire(Vector3 pos, int dir, BaseCharacterController characterController, float damage)
    {
        damageCurrent = damage;
        this.characterController = characterController;
        isFire = true;
        mTrans.position = pos;
        mGameObj.SetActive(true);
        box2D.enabled = true;

        // Turns the stored angle in degrees into a unit direction. For example, 30 gives (0.866,
        // 0.5).
        dirArrow.x = Mathf.Cos(Mathf.Deg2Rad * currentEngle);
        dirArrow.y = Mathf.Sin(Mathf.Deg2Rad * currentEngle);
        dirArrow.z = 0;

        // A dir of -1 forces the horizontal part positive, and any other value forces it negative,
        // while the vertical part is kept. For example, (0.866, 0.5) with dir 1 becomes (-0.866,
        // 0.5).
        if (dir == -1)
        {
            if (dirArrow.x < 0)
            {
                dirArrow.x *= -1;
            }
        }
        else
        {
            if (dirArrow.x > 0)
            {
                dirArrow.x *= -1;
            }
        }
        rig2d.velocity = dirArrow * currentSpeed;
    }

    public virtual void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        damageCurrent = damage;
        currentEngle = engle;
        currentSpeed = speed;
        this.characterController = characterController;
        isFire = true;
        mTrans.position = pos;
        mGameObj.SetActive(true);
        box2D.enabled = true;

        dirArrow.x = Mathf.Cos(Mathf.Deg2Rad * engle);
        dirArrow.y = Mathf.Sin(Mathf.Deg2Rad * engle);
        dirArrow.z = 0;

        if (dir == -1)
        {
            if (dirArrow.x < 0)
            {
                dirArrow.x *= -1;
            }
        }
        else
        {
            if (dirArrow.x > 0)
            {
                dirArrow.x *= -1;
            }
        }
        rig2d.velocity = dirArrow * currentSpeed;

        // Also mirrors the sprite: scale x is 1 for dir -1 and -1 otherwise. In the else branch x
        // is negative after the flip above, except when the cosine is zero, in which case the
        // scale is left as it was.
        if (dir == -1)
        {
            tempVector3.x = 1;
            tempVector3.y = 1;
            mTrans.localScale = tempVector3;
        }
        else
        {
            if (dirArrow.x < 0)
            {
                tempVector3.x = -1;
                tempVector3.y = 1;
                mTrans.localScale = tempVector3;
            }
        }
        
    }

    /// <summary>
    /// Fires from the current position toward a target point. The angle and speed come from
    /// GetSpeedWithTargetAndAngle, and the projectile is rotated to the launch velocity before the
    /// body receives it.
    /// </summary>
    public virtual void StartFireTarget(Vector3 posTarget, BaseCharacterController characterController)
    {
        posTarget.z = 0;
        isFire = true;
        this.characterController = characterController;
        // Tính tốc độ và góc bắn
        currentSpeed = GetSpeedWithTargetAndAngle(posTarget);
        dirArrow.x = Mathf.Cos(Mathf.Deg2Rad * currentEngle);
        dirArrow.y = Mathf.Sin(Mathf.Deg2Rad * currentEngle);
        dirArrow.z = 0;
        RotationWeapon(dirArrow * currentSpeed);
        mGameObj.SetActive(true);
        box2D.enabled = true;


        rig2d.velocity = dirArrow * currentSpeed;
    }


    protected virtual void RotationWeapon(Vector2 velocity)
    {
        if (!isFire)
        {
            return;
        }

        // The velocity is a Vector2, so z becomes 0 and engleLocalY is 0 for positive x and 180
        // for negative x.
        tempVector3 = velocity;
        float engleLocalZ = Mathf.Atan2(tempVector3.y, tempVector3.x) * Mathf.Rad2Deg;
        float engleLocalY = Mathf.Atan2(tempVector3.z, tempVector3.x) * Mathf.Rad2Deg;

        tempVector3.x = 0;
        tempVector3.y = -engleLocalY;
        tempVector3.z = engleLocalZ;

        // For leftward motion the angles are mirrored and scale x is set to -1. For example,
        // velocity (-1, 1) gives engleLocalZ 135 and engleLocalY 180, so the Euler angles become
        // (0, 180, -135).
        if (velocity.x < 0)
        {
            tempVector3.x = 0;
            tempVector3.y = engleLocalY;
            tempVector3.z = -engleLocalZ;
        }
        mTrans.eulerAngles = tempVector3;

        if (velocity.x < 0)
        {
            tempVector3 = mTrans.localScale;
            tempVector3.x = -1;
            mTrans.localScale = tempVector3;
        }
    }

    /// <summary>
    /// Hitting a platform stops the projectile without dealing any damage.
    /// </summary>
    public virtual void ColliderFlatform()
    {
        isFire = false;
        box2D.enabled = false;
        ShowFx();

    }

    /// <summary>
    /// Collider lên character
    /// </summary>
    /// <param name="gameobj"></param>
    public virtual void ColliderTargetCharacter(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }

        // A friendly target is ignored and the projectile keeps flying. An object tagged as a
        // character but without a BaseCharacterController still stops the projectile and shows the
        // effect, but takes no damage.
        BaseCharacterController target = gameobj.GetComponent<BaseCharacterController>();
        // trả về nếu bắn phải quân mình
        if (target != null)
        {
            if (target.idPlayer == characterController.idPlayer)
            {
                return;
            }
        }
        box2D.enabled = false;
        isFire = false;
        ShowFx();
        if (target == null)
        {
            return;
        }
        target.AddHP(-damageCurrent);
    }

    /// <summary>
    /// Collider lên Tower
    /// </summary>
    /// <param name="gameobj"></param>
    public virtual void ColliderTargetTower(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }

        // A tower whose idTower equals the shooter's idPlayer counts as friendly and is passed
        // through.
        TowerController target = gameobj.GetComponent<TowerController>();
        // trả về nếu bắn phải tháp quân mình
        if (target != null)
        {
            if (target.idTower == characterController.idPlayer)
            {
                return;
            }
        }
        box2D.enabled = false;
        isFire = false;
        ShowFx();
        if (objFxCollider != null)
        {
            objFxCollider.SetActive(true);
        }
        if (target == null)
        {
            return;
        }

        target.AddHp(-damageCurrent);
    }


    /// <summary>
    /// Lấy tốc độ với target từ góc do player chỉnh trên UI: TESTED
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    public float GetSpeedWithTargetAndAngle(Vector3 point)
    {
        // Sets the projectile's z to 0 first, so the offset to a point with z 0 stays in the xy
        // plane.
        tempVector3 = mTrans.position;
        tempVector3.z = 0;
        mTrans.position = tempVector3;
        // Skillshot: Tính toán tốc độ và góc bắn
        direction = point - mTrans.position;
        // yOffset is positive when the target is below. A target above gets the Asin result in
        // radians times 360/PI, plus 1. A target below gets 20, and a level target keeps the
        // previous currentEngle. The result is capped at 70. For example, an offset of (3, 4)
        // gives distance 5 and Asin(0.8) = 0.927; times 360/PI that is 106.3, plus 1 is 107.3,
        // which is capped to 70.
        float yOffset = -direction.y;
        float distance = direction.magnitude;
        if (yOffset < 0f)
        {
            currentEngle = Mathf.Asin(Mathf.Abs(yOffset) / distance) * 360 / Mathf.PI;
            currentEngle += 1;
        }
        if (yOffset > 0f)
        {
            currentEngle = 20;
        }
        if(currentEngle > 70)
        {
            currentEngle = 70;
        }
        // Gravity is taken from the 3D physics setting, Physics.gravity, not from the 2D one.
        return LaunchSpeed(distance, yOffset, Physics.gravity.magnitude, currentEngle * Mathf.Deg2Rad);
    }
    /// <summary>
    /// Lấy tốc độ với công thức báo mộng, sài để random góc
    /// </summary>
    /// <param name="dist"></param>
    /// <param name="engle"></param>
    /// <returns></returns>
    public float GetSpeedWithDistAndAngle(float dist, float engle)
    {
        return LaunchSpeed(dist, 0, Physics.gravity.magnitude, engle * Mathf.Deg2Rad);
    }

    /// <summary>
    /// Công thức tính vận tốc ném xiên theo khoảng cách, độ cao và góc bắn
    /// </summary>
    /// <param name="distance"></param>
    /// <param name="yOffset"></param>
    /// <param name="gravity"></param>
    /// <param name="angle"></param>
    /// <returns></returns>
    public float LaunchSpeed(float distance, float yOffset, float gravity, float angle)
    {
        // Solves the projectile equation for launch speed from the distance, the drop yOffset and
        // the angle in radians. For example, distance 10, yOffset 0, gravity 9.81 and 45 degrees
        // give 10 × 3.132 × 1.189 / 3.761 ≈ 9.90. If the value under the last root is zero or
        // negative, the result is infinity or NaN.
        float speed = distance * Mathf.Sqrt(gravity) *
                      Mathf.Sqrt(1 / Mathf.Cos(angle)) /
                      Mathf.Sqrt(2 * distance * Mathf.Sin(angle)
                                 + 2 * yOffset * Mathf.Cos(angle));

        return speed;
    }

    /// <summary>
    /// Show Fx nổ của đạn
    /// </summary>
    public virtual void ShowFx()
    {
        // Makes the body Static so the projectile stays at the impact point while the effect
        // plays.
        rig2d.velocity = Vector2.zero;
        rig2d.bodyType = RigidbodyType2D.Static;

        if (objIconWeapon != null)
        {
            objIconWeapon.SetActive(false);
        }

        if (objFxCollider != null)
        {
            objFxCollider.SetActive(true);
        }

        StartCoroutine(DisAbleFx());
    }

    /// <summary>
    /// Tự tắt gameobject
    /// </summary>
    /// <returns></returns>
    protected virtual IEnumerator DisAbleFx()
    {
        // Deactivating here triggers OnDisable, which returns the projectile to the pool.
        yield return Yielders.Get(timeDisAbleFx);
        mGameObj.SetActive(false);
    }

}
