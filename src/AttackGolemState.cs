/*
 * Runs the golem's attacks. The pre_attack animation event caches the controller as a
 * GolemController and restarts the power effect. The attack event then applies the hit for the
 * stored typeAttack. The special hit damages enemies and towers in a fixed box at pointAttackS3,
 * may stun each enemy hit once the golem reaches the passive star level, and restarts the
 * explosion effect.
 */
using Spine;
using UnityEngine;
public class AttackGolemState : AttackCharacterState
{
    private GolemController golemController;
    private const string EVENT_PREPARE_ATTACK = "pre_attack";
    /// <summary>
    /// This is both the minimum star for the stun passive and, minus one, the index into
    /// listBonousActiveSkills that holds the stun duration.
    /// </summary>
    private int starPassiveStun = 4;

    /// <summary>
    /// Width and height of the special hit box, centered on pointAttackS3.
    /// </summary>
    private Vector2 rangerBoxS3 = new Vector2(3.5f, 2);

    public AttackGolemState()
    {
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.GOLEM_S1_SOUND);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.GOLEM_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        // golemController is assigned only in PrepareS3, so the pre_attack event must reach this
        // state before the special hit runs.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(golemController.pointAttackS3.position, rangerBoxS3, 0, characterController.publicInfo.layerAttack);

        BaseCharacterController tempCharacterController;
        TowerController tempTower;
        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            tempCharacterController = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (tempCharacterController != null)
            {
                if (characterController.idPlayer != tempCharacterController.idPlayer)
                {
                    tempCharacterController.AddHP(-characterController.infoParameter.damageSpecial);

                    // The stun is rolled separately for each enemy in the box, so some may be
                    // stunned and others not.
                    if (IsActiveStun())
                    {
                        tempCharacterController.characterBehaviorController.Stun(characterController.dataCharacter.listBonousActiveSkills[starPassiveStun - 1].valueSkill);
                    }
                }
            }
            tempTower = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (tempTower != null)
            {
                tempTower.AddHp(-characterController.infoParameter.damageSpecial);
            }
        }
        // The effect is switched off and then on, so it is re-enabled even when it is still active
        // from the previous hit.
        golemController.objFxExplosionS3.SetActive(false);
        golemController.objFxExplosionS3.SetActive(true);

    }
    /// <summary>
    /// Returns true with a chance given by the passive rate, but only at star 4 or above.
    /// </summary>
    bool IsActiveStun()
    {
        if (characterController.infoParameter.star < starPassiveStun) return false;

        float rateUp = characterController.GetRateUpSkillPassive(starPassiveStun);
        // The integer Random.Range excludes its upper bound, so this yields 0 to 100 (101 values).
        // With rateUp 30, values 0 to 30 succeed, which is 31 of 101.
        int random = Random.Range(0, 101);
        if (random > rateUp)
        {
            return false;
        }
        return true;
    }


    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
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
        else if (e.data.name == EVENT_PREPARE_ATTACK)
        {
            PrepareS3();
        }
    }

    /// <summary>
    /// Casts and caches the controller on first use; the cached field is then shared with
    /// AttackSpecialEnforce.
    /// </summary>
    void PrepareS3()
    {
        if (golemController == null)
        {
            golemController = (GolemController)characterController;
        }
        golemController.objFxPowerS3.SetActive(false);
        golemController.objFxPowerS3.SetActive(true);
    }

}
