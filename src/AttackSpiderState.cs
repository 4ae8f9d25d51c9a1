/*
 * Spider attack state: the short and special attacks play sounds, and animation events are mapped
 * to hits. The special attack spawns a pooled toxic weapon at the attack bone, facing the
 * character's direction. The main attack event applies the short or special effect according to
 * the current attack type, and a long attack does nothing. Repeat events 2 and 3 apply the short
 * hit again, so the bite lands several times.
 */
using Spine;
using UnityEngine;

public class AttackSpiderState : AttackCharacterState
{
    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
    }
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.SPIDER_S1_SOUND);
    }
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.SPIDER_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        WeaponToxicSpider tmpWeapon = (WeaponToxicSpider)ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        tmpWeapon.mTrans.position = characterController.aniController.GetPosBoneAttack();
        // StartActiveWeapon flips the weapon toward the given direction and turns it off after its
        // own timer.
        tmpWeapon.StartActiveWeapon(characterController, characterController.direction);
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
                    break;
                case (int)TypeAttack.ATTACK_SPECIAL:
                    AttackSpecialEnforce();
                    break;
                default:
                    FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
                    break;
            }
        }
        else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK2 || e.data.name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            // Each repeat event deals another short hit, whatever the current attack type is.
            AttackShortEnforce();
        }
    }
}
