/*
 * A pooled fire projectile that moves at a fixed velocity and spends a damage budget on the enemy
 * characters it passes through. It explodes when the budget is used up, when it hits an enemy
 * tower, or after moving more than distMove along x. ShotFireBull sets it up and caches its
 * components on first use. Explosion stops it, plays the die animation and deactivates it when
 * that animation ends, and OnDisable then returns it to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponSkillFireBuilder : MonoBehaviour
{
    public AniController aniController;
    public BoxCollider2D box2d;
    private Rigidbody2D rig2d;

    private GameObject mObj;
    private Transform mtrans;
    private float distMove;
    private Vector2 speed;
    private bool isFire;
    private float damage;
    private float damageTower;
    private float damageMax;

    private Vector3 posStart = new Vector3(0, 0, 0);
    private Vector3 posTemp = new Vector3(0, 0, 0);
    private bool isInit;
    private int idPlayer;
    private float distWithPosStart;
    private string strRun = "run";
    private string strDie = "die";



    private void Update()
    {
        Move();
    }

    private void OnDisable()
    {
        isFire = false;
        // Deactivating is how the projectile goes back to the skill-fire pool.
        ObjectPoolManager.instance.dicPoolObjectInGame[(int)TYPE_OBJ_IN_GAME.SKILL_FIRE].Store(mObj);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag(StringHelper.TAG_CHARACTER))
        {
            ColliderTargetCharacter(collision.gameObject);
        }
        else if(collision.gameObject.CompareTag(StringHelper.TAG_TOWER))
        {
            ColliderTargetTower(collision.gameObject);
        }
    }

    private void Init()
    {
        mObj = gameObject;
        rig2d = mObj.GetComponent<Rigidbody2D>();
        mtrans = transform;
        isInit = true;
    }

    public void ShotFireBull(int idPlayer, float distMove, Vector2 speed, Vector3 posStart, float damage, float damageTower)
    {
        if (!isInit)
        {
            Init();
        }

        box2d.enabled = true;
        mObj.SetActive(true);
        isFire = true;
        this.idPlayer = idPlayer;
        this.distMove = distMove;
        this.speed = speed;
        this.damage = damage;
        this.damageTower = damageTower;
        this.posStart = posStart;
        damageMax = damage;
        rig2d.velocity = speed;

        // Only x is moved to the start point; y and z keep the object's current position.
        posTemp = mtrans.position;
        posTemp.x = posStart.x;
        mtrans.position = posTemp;



        SetAni(strRun, true);
    }

    private void Move()
    {
        if (!isFire)
        {
            return;
        }


        // Distance is measured on x only. For example, with start x 2 and distMove 5, it explodes
        // once x passes 7 or drops below -3.
        distWithPosStart = mtrans.position.x - posStart.x;
        if (Mathf.Abs(distWithPosStart) > distMove)
        {
            Explosion();
        }
    }

    public virtual void ColliderTargetCharacter(GameObject gameobj)
    {
        FunctionHelper.ShowDebugColorRed("Collider Character");
        BaseCharacterController target = gameobj.GetComponent<BaseCharacterController>();
        // trả về nếu đụng trúng đồng đội
        if (target != null)
        {
            if(target.idPlayer == idPlayer)
            {
                return;
            }
        }

        // Friendly characters, and objects without a BaseCharacterController, are passed through
        // with no effect.
        if (target == null)
        {
            return;
        }

        // Damage works as a budget. For example, 100 against a 30 HP target deals 30 and leaves
        // 70, then 70 against an 80 HP target deals 70 and leaves 0, which explodes. A tie deals
        // the full amount and also explodes.
        if(damage > target.infoParameter.hp)
        {
            damage -= target.infoParameter.hp;
            target.AddHP(-target.infoParameter.hp);
        }
        else
        {
            target.AddHP(-damage);
            damage = 0;
        }

        if(damage <= 0)
        {
            // nổ
            Explosion();
        }
    }

    public virtual void ColliderTargetTower(GameObject gameobj)
    {
        FunctionHelper.ShowDebugColorRed("Collider Tower");
        TowerController target = gameobj.GetComponent<TowerController>();
        // trả về nếu bắn phải tháp quân mình
        if (target != null)
        {
            if (target.idTower == idPlayer)
            {
                return;
            }
        }

        if (target == null)
        {
            return;
        }

        // Tower damage scales with the budget that is left. For example, 70 of 100 left with
        // damageTower 500 deals 350. Any enemy tower hit explodes the projectile.
        float temp = damage / damageMax;
        target.AddHp(-temp * damageTower);
        damage = 0;
        Explosion();

    }

    private void Explosion()
    {
        isFire = false;
        rig2d.velocity = Vector2.zero;
        box2d.enabled = false;
        SetAni(strDie, false);
        // Deactivation waits for the length of the die animation, so the animation finishes first.
        StartCoroutine(Die(aniController.GetTimeAniCurrent()));
        AudioAssistant.Shot(StringHelper.MAGIC_ATTACK_DIE);
    }

    IEnumerator Die(float time)
    {
        yield return Yielders.Get(time);
        mObj.SetActive(false);
    }

    private void SetAni(string strAni, bool isLoop)
    {
        // Clears the skeleton's animation state before playing, so the new animation replaces the
        // current one instead of queueing after it.
        aniController.aniSkeleton.ClearState();
        aniController.PlayAnim(strAni, isLoop);
    }
}
