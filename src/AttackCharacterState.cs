/*
 * Generic attack state. Entering it stops the body, picks the attack type, faces the target and
 * plays the matching animation. The Spine event named nameAttack then applies the hit through the
 * matching Enforce method. A coroutine waits for the clip's length, switches to idle, waits a
 * per-type delay from dataCharacter, then clears isDoingAttack and returns to moveToTowerState.
 * Subclasses override the Attack and Enforce hooks to add sounds and projectiles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;

public class AttackCharacterState : BaseCharacterState
{

    /// <summary>
    /// Copy of infoParameter.typeAttack as an int. It is set only in SetupAttack and is read later
    /// by the animation event and the delay countdown.
    /// </summary>
    protected int typeAttack;


    /// <summary>
    /// Coroutine handles are kept so each countdown can be stopped before a new one starts.
    /// </summary>
    protected IEnumerator ieAttack;
    protected IEnumerator ieForceAttack;
    protected IEnumerator ieChangeState;

    /// <summary>
    /// Set when the player asked for the special attack, and cleared in EndState.
    /// </summary>
    protected bool isPlayerRequestS3 = false;

    /// <summary>
    /// Marks an animation duration that has not been measured yet.
    /// </summary>
    protected const float TIME_NOT_SET = -1f;


    protected Collider2D[] arrayColliderEnemy;

    /// <summary>
    /// Clip durations are measured once, on the first attack of each type, and then reused.
    /// </summary>
    protected float timeAttackShort = TIME_NOT_SET;
    protected float timeAttackLong = TIME_NOT_SET;
    protected float timeAttackSpecial = TIME_NOT_SET;

    protected string nameAttack = StringHelper.EVENT_START_ATTACK;


    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
        // Subscribes to every Spine event from this character's skeleton; HandleEventAni filters
        // them by event name.
        characterController.aniController.aniSkeleton.state.Event += HandleEventAni;

    }

    public override void StartState()
    {
        base.StartState();
        // Zeroes the velocity left by MoveToTowerAction, which sets it every frame while the
        // character moves.
        characterController.rig2d.velocity = Vector3.zero;
        SetupAttack();
    }


    public virtual void SetupAttack()
    {

        typeAttack = (int)characterController.infoParameter.typeAttack;

        // A special attack requested by the player overrides the decided type and skips
        // SetDirection, so the character keeps its current facing.
        if (characterController.stateParameter.isRequestActiveSkillSpecial)
        {
            typeAttack = (int)TypeAttack.ATTACK_SPECIAL;
            isPlayerRequestS3 = true;
        }
        else
        {
            SetDirection();
        }


        // A type not listed here plays nothing and starts no countdown.
        switch (typeAttack)
        {
            case (int)TypeAttack.ATTACK_SHORT:
                {
                    characterController.stateParameter.isDoingAttack = true;
                    AttackShort();
                    break;
                }
            case (int)TypeAttack.ATTACK_LONG:
                {
                    characterController.stateParameter.isDoingAttack = true;
                    AttackLong();
                    break;
                }
            case (int)TypeAttack.ATTACK_SPECIAL:
                {
                    characterController.stateParameter.isDoingAttack = true;
                    AttackSpecial();
                    // Using the special attack consumes the request and the readiness flag, then
                    // starts the cooldown.
                    characterController.stateParameter.isRequestActiveSkillSpecial = false;
                    characterController.stateParameter.isAbleSkillSpecial = false;
                    characterController.StartCountDownSkillSpecial();

                    break;
                }

        }

    }

    protected virtual void SetDirection()
    {
        // A target at or to the right of the character gives direction -1 and x scale -1, for
        // example with the character at x 2 and the target at x 5. MoveToTowerAction likewise
        // moves toward +x on -1.
        if (characterController.mtrans.position.x <= characterController.infoParameter.posTarget.x)
        {
            characterController.direction = -1;
            // The scale is written only when it differs, and the y and z scale are kept.
            if (characterController.mtrans.localScale.x != -1)
            {
                Vector3 scale = characterController.mtrans.localScale;
                scale.x = -1;
                characterController.mtrans.localScale = scale;
            }
        }
        else
        {
            characterController.direction = 1;

            if (characterController.mtrans.localScale.x != 1)
            {
                Vector3 scale = characterController.mtrans.localScale;
                scale.x = 1;
                characterController.mtrans.localScale = scale;
            }

        }
    }


    public virtual void AttackShort()
    {
        characterController.aniController.SetAniAttack();

        // Read after SetAniAttack, so the current animation is the attack clip; later calls reuse
        // this first value.
        if (timeAttackShort == TIME_NOT_SET)
        {
            timeAttackShort = characterController.aniController.GetTimeAniCurrent();
        }

        // Stops any running countdown so only one end-of-attack timer exists.
        if (ieAttack != null)
        {
            StopCoroutine(ieAttack);
        }
        ieAttack = CountDownEndAniAttack(Yielders.Get(timeAttackShort));
        StartCoroutine(ieAttack);
    }

    protected virtual void AttackShortEnforce()
    {
        FunctionHelper.ShowDebug(gameObject.name + "Attack ShortEndforce");
        // Finds colliders in a box at pointAttack1 on the attack layer. Characters of another
        // player, and towers whose idTower differs from this character's idPlayer, lose
        // damageShort.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position,
                                                                 characterController.publicInfo.rangeBoxAttack1, 0,
                                                                 (int)characterController.publicInfo.layerAttack);


        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController baseController = arrayColliderEnemy[i].gameObject.GetComponent<BaseCharacterController>();
            if (baseController != null && characterController.idPlayer != baseController.idPlayer)
            {
                baseController.AddHP(- characterController.infoParameter.damageShort);
            }

            TowerController towerController = arrayColliderEnemy[i].gameObject.GetComponent<TowerController>();
            if (towerController != null && towerController.idTower != characterController.idPlayer)
            {
                towerController.AddHp(- characterController.infoParameter.damageShort);
            }
        }
    }


    /// <summary>
    /// A star at or above starCritical gives the critical value: star 4 with starCritical 4 is
    /// critical, while star 3 uses damageShort. GetDamageS2 and GetDamageS3 follow the same rule
    /// for long and special damage.
    /// </summary>
    protected virtual float GetDamageS1(int starCritical)
    {
        if (characterController.infoParameter.star >= starCritical)
        {
            return characterController.infoParameter.GetDamageCriticalS1(starCritical);
        } else
        {
            return characterController.infoParameter.damageShort;
        }
    }

    protected float GetDamageS2(int starCritical)
    {
        if (characterController.infoParameter.star >= starCritical)
        {
            return characterController.infoParameter.GetDamageCriticalS2(starCritical);
        }
        else
        {
            return characterController.infoParameter.damageLong;
        }

    }

    protected float GetDamageS3(int starCritical)
    {
        if (characterController.infoParameter.star >= starCritical)
        {
            return characterController.infoParameter.GetDamageCriticalS3(starCritical);
        }
        else
        {
            return characterController.infoParameter.damageSpecial;
        }
    }

    public virtual void AttackLong()
    {
        characterController.aniController.SetAniAttack2();
        if (timeAttackLong == TIME_NOT_SET)
        {
            timeAttackLong = characterController.aniController.GetTimeAniCurrent();
        }

        if (ieAttack != null)
        {
            StopCoroutine(ieAttack);
        }
        ieAttack = CountDownEndAniAttack(Yielders.Get(timeAttackLong));
        StartCoroutine(ieAttack);

    }

    /// <summary>
    /// Empty here; AttackArcherState overrides it to fire its arrow.
    /// </summary>
    protected virtual void AttackLongEnforce() { }


    public virtual void AttackSpecial()
    {
        characterController.aniController.SetAniAttackSpecial();
        if (timeAttackSpecial == TIME_NOT_SET)
        {

            timeAttackSpecial = characterController.aniController.GetTimeAniCurrent();
        }

        if (ieAttack != null)
        {
            StopCoroutine(ieAttack);
        }
        ieAttack = CountDownEndAniAttack(Yielders.Get(timeAttackSpecial));
     
        StartCoroutine(ieAttack);

        // Turns off the special-ready effect once the special attack starts.
        characterController.ActiveFxSkillSpecialAvaiable(false);
    }

    protected virtual void AttackSpecialEnforce()
    {
        FunctionHelper.ShowDebug("Attack Special Endforce");
    }


    /// <summary>
    /// Works out an attack type. When a special was requested, it consumes the request and starts
    /// the cooldown, as SetupAttack does. Distances under rangeDetectAttackShort give a short
    /// attack, and every other distance gives a long one, because both remaining branches return
    /// ATTACK_LONG.
    /// </summary>
    public virtual int GetTypeAttack()
    {
        if (characterController.stateParameter.isRequestActiveSkillSpecial)
        {
            characterController.stateParameter.isRequestActiveSkillSpecial = false;
            characterController.stateParameter.isAbleSkillSpecial = false;
            characterController.StartCountDownSkillSpecial();
            return (int)TypeAttack.ATTACK_SPECIAL;
        }


        if (characterController.infoParameter.disMinTarget < characterController.dataCharacter.rangeDetectAttackShort)
        {
            return (int)TypeAttack.ATTACK_SHORT;
        }
        else if (characterController.infoParameter.disMinTarget < characterController.dataCharacter.rangeDetectAttackLong)
        {
            return (int)TypeAttack.ATTACK_LONG;
        }
        else
        {
            return (int)TypeAttack.ATTACK_LONG;

        }

    }

    protected virtual void HandleEventAni(TrackEntry entry, Spine.Event e)
    {

        // Only the event whose name equals nameAttack applies damage, so the hit lands on that
        // frame of the animation rather than when the attack starts.
        if (e.Data.Name == nameAttack)
        {


            switch (typeAttack)
            {

                case (int)TypeAttack.ATTACK_SHORT:
                    {
                        AttackShortEnforce();
                        break;
                    }
                case (int)TypeAttack.ATTACK_LONG:
                    {
                        AttackLongEnforce();
                        break;
                    }
                case (int)TypeAttack.ATTACK_SPECIAL:
                    {
                        AttackSpecialEnforce();
                        break;
                    }
                default:
                    {
                        FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
                        break;
                    }

            }

        }
    }

    /// <summary>
    /// Waits for the clip length, switches to idle, then restarts the change-state countdown.
    /// </summary>
    protected virtual IEnumerator CountDownEndAniAttack(WaitForSeconds timeCountDown)
    {
        yield return timeCountDown;
        characterController.aniController.SetAniIdle();

        if (ieChangeState != null)
        {
            StopCoroutine(ieChangeState);
        }
        ieChangeState = CountDownChangeState();
        StartCoroutine(ieChangeState);
    }

    protected virtual IEnumerator CountDownChangeState()
    {
        float timeChange = 0;
        // A type with no case here leaves timeChange at 0.
        switch (typeAttack)
        {
            case (int)TypeAttack.ATTACK_SHORT:
                {
                    timeChange = characterController.dataCharacter.delaySpeedS1;
                    break;
                }
            case (int)TypeAttack.ATTACK_LONG:
                {
                    timeChange = characterController.dataCharacter.delaySpeedS2;
                    break;
                }

            case (int)TypeAttack.ATTACK_SPECIAL:
                {
                    timeChange = characterController.dataCharacter.delaySpeedS3;
                    break;
                }

        }
        yield return Yielders.Get(timeChange);
     
        characterController.stateParameter.isDoingAttack = false;

        // isDoingAttack is cleared before the transition. The target is always moveToTowerState,
        // whose decision can send the character straight back to this state.
        characterController.stateController.TransitionToState(stateController.moveToTowerState);
    }


    /// <summary>
    /// Gives the launch speed for an angle in degrees and a target at the same height. For example,
    /// 10 units at 45 degrees with gravity 9.8 needs sqrt(98), about 9.9.
    /// </summary>
    public float GetSpeedWithDistAndAngle(float dist, float engle, float gravity)
    {
        return LaunchSpeed(dist, 0, gravity, engle * Mathf.Deg2Rad);
    }

    public float LaunchSpeed(float distance, float yOffset, float gravity, float angle)
    {
        // Rearranges the projectile range equation; with yOffset 0 it becomes sqrt(g·d / (2·sin
        // a·cos a)). A distance of 0 gives 0/0, which is NaN.
        float vel = distance * Mathf.Sqrt(gravity) * Mathf.Sqrt(1 / Mathf.Cos(angle)) / Mathf.Sqrt(2 * distance * Mathf.Sin(angle) + 2 * yOffset * Mathf.Cos(angle));

        return vel;
    }

    public override void EndState()
    {
        if (ieAttack != null)
        {
            StopCoroutine(ieAttack);
        }

        if (ieForceAttack != null)
        {
            StopCoroutine(ieForceAttack);
        }

        if (ieChangeState != null) {
            StopCoroutine(ieChangeState);
        }
        // The three handles are stopped one by one, then StopAllCoroutines also ends anything else
        // this component started.
        StopAllCoroutines();

        // Clears the flags set during the attack so the next entry starts fresh. base.EndState is
        // not called, so isStartState is cleared here.
        characterController.stateParameter.isDoingAttack = false;
        isPlayerRequestS3 = false;
        isStartState = false;


    }
}
