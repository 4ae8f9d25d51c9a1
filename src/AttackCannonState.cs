/*
 * Gives the ogre cannon its attack sounds and its special hit, and routes Spine animation events
 * to the hit methods. The attack-named event runs the hit that matches the stored typeAttack. Each
 * of the two repeat events runs the special hit again, so one special animation can damage the
 * same targets more than once. The special hit damages every collider on the attack layers inside
 * the box at pointAttack1, with an idPlayer check for characters only.
 */
using Spine;
using UnityEngine;
public class AttackCannonState : AttackCharacterState
{
    public AttackCannonState()
    {
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.ORGE_S1_SOUND);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.ORGE_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        // The box is unrotated, sits at pointAttack1 with size rangeBoxAttack1, and keeps only
        // colliders on layerAttack. Each collider is then tested for both a character and a tower
        // component.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, characterController.publicInfo.layerAttack);

        BaseCharacterController tempCharacterController;
        TowerController tempTower;
        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            tempCharacterController = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (tempCharacterController != null)
            {
                // Characters on the attacker's own side (same idPlayer) are skipped even when
                // their layer matches.
                if (characterController.idPlayer != tempCharacterController.idPlayer)
                {
                    tempCharacterController.AddHP(-characterController.infoParameter.damageSpecial);
                }
            }
            // Towers are damaged without an idPlayer comparison, so only the layerAttack mask
            // decides which towers are hit.
            tempTower = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (tempTower != null)
            {
                tempTower.AddHp(-characterController.infoParameter.damageSpecial);
            }
        }

    }


    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name == nameAttack)
        {
            // typeAttack is an int, so each case casts the TypeAttack value to compare.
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
        else if (e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK2)
        {
            AttackSpecialEnforce();
        }
        else if (e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            AttackSpecialEnforce();
        }
    }

}
