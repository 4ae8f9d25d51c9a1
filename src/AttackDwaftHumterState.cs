/*
 * Runs the dwarf hunter's attack state. Short and long attacks use the base behaviour plus a
 * sound. The long hit launches a pooled projectile from the attack bone. The special hit damages
 * everything in a box stretching rangerAttackSpecial ahead of the hunter. Spine events drive the
 * hits, and the finish-attack3 event shows the S3 effect for timeDisableFx seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Event = Spine.Event;

/// <summary>
/// hanlde state attack of DwaftHumter
/// </summary>
public class AttackDwaftHumterState : AttackCharacterState
{
    /// <summary>
    /// Cached from hunterController on the first finish-attack3 event.
    /// </summary>
    private GameObject objFxs3;
    /// <summary>
    /// Never assigned, so long-range projectiles are launched at angle 0.
    /// </summary>
    private float engleS2;
    private float speedS2 = 20.0f;
    private DwaftHumterController hunterController;
    private Vector3 posAttackSpecial = new Vector3(0, 0, 0);
    private Vector2 rangerBoxSpecial = (Vector2)new Vector3(0, 0);
    /// <summary>
    /// Seconds the S3 effect stays visible after it is shown.
    /// </summary>
    private float timeDisableFx = 2.0f;

    public AttackDwaftHumterState()
    {

    }
    
    /// <summary>
    /// when start this state
    /// </summary>
    public override void StartState()
    {
        // call start state of parent
        base.StartState();
        if (hunterController == null)
        {
            // The cast happens lazily on the first start, and throws if the controller is not a
            // DwaftHumterController.
            hunterController = (DwaftHumterController)characterController;
        }
        // Hides any S3 effect still showing from an earlier special.
        hunterController.objFxS3.SetActive(false);
    }

    /// <summary>
    /// attack short
    /// </summary>
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.HUNTER_S1_SOUND);
    }

    /// <summary>
    /// attack long
    /// </summary>
    public override void AttackLong()
    {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.HUNTER_S1_SOUND);
    }

    /// <summary>
    /// enforce attack long
    /// </summary>
    protected override void AttackLongEnforce()
    {
        // The weapon type comes from the pool by character id, and the hit uses damageLong.
        BaseWeaponController ballWeapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        ballWeapon.StartFireWithEngleAndSpeed(characterController.aniController.GetPosBoneAttack(), characterController.direction, engleS2, speedS2, characterController ,characterController.infoParameter.damageLong);
    }

    /// <summary>
    /// special attack
    /// </summary>
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.HUNTER_S3_SOUND);
    }

    /// <summary>
    /// enforce attack S3
    /// </summary>
    protected override void AttackSpecialEnforce()
    {
        posAttackSpecial = characterController.publicInfo.pointByHit.position;
        rangerBoxSpecial = characterController.publicInfo.rangeBoxAttack1;

        // Shifts the centre half the special range toward the facing side, so the box spans from
        // pointByHit to rangerAttackSpecial ahead. Example: range 4, direction -1 → centre at
        // pointByHit.x + 2, covering x to x + 4.
        if (characterController.direction == -1)
        {
            posAttackSpecial.x += characterController.infoParameter.rangerAttackSpecial /2.0f;
        }
        else
        {
            posAttackSpecial.x -= characterController.infoParameter.rangerAttackSpecial /2.0f;
        }
        // Height is kept from rangeBoxAttack1 and only the width is replaced.
        rangerBoxSpecial.x = characterController.infoParameter.rangerAttackSpecial;

        arrayColliderEnemy = Physics2D.OverlapBoxAll(posAttackSpecial, rangerBoxSpecial, 0, characterController.publicInfo.layerAttack, float.NegativeInfinity, float.PositiveInfinity);
        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController baseCharacterController = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (baseCharacterController != null)
            {
                // Only characters of another player take damage.
                if (characterController.idPlayer != baseCharacterController.idPlayer)
                {
                    FunctionHelper.ShowDebugColor("Enemy Danh dc oke");
                    baseCharacterController.AddHP(-characterController.infoParameter.damageSpecial);
                }
            }
            TowerController towerController = arrayColliderEnemy[i].GetComponent<TowerController>();
            // Tower colliders inside the box take the special damage as well.
            if (towerController != null)
            {
                towerController.AddHp(-characterController.infoParameter.damageSpecial);
            }
            
        }
    }

    /// <summary>
    /// hanlde event ani spine
    /// </summary>
    /// <param name="entry"></param>
    /// <param name="e"></param>
    protected override void HandleEventAni(TrackEntry entry, Event e)
    {
        if (e.Data.Name == nameAttack)
        {
            switch (typeAttack)
            {
                case (int)TypeAttack.ATTACK_SHORT:
                    AttackShortEnforce();
                    break;
                case (int)TypeAttack.ATTACK_LONG:           
                    AttackLongEnforce();
                    break;
                case (int)TypeAttack.ATTACK_SPECIAL:
                    AttackSpecialEnforce();
                    break;
                default:
                    FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
                    break;
            }
        }
        else if (e.data.name == StringHelper.EVENT_FINISH_ATTACK3)
        {
            if (objFxs3 == null)
            {
                objFxs3 = hunterController.objFxS3;
            }
            objFxs3.SetActive(true);
            // Each finish event starts its own timer that hides the effect after timeDisableFx
            // seconds.
            StartCoroutine(DisAbleFxS3());
        }
    }

    private IEnumerator DisAbleFxS3()
    {
        yield return Yielders.Get(timeDisableFx);
        objFxs3.SetActive(false);
    }
}
