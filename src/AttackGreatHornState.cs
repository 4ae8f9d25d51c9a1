/*
 * Great horn attack state: the short and special attacks each play a sound on top of the base
 * behaviour. When the special attack takes effect, the horn weapon is told to start its sweep.
 */
using Spine;
using UnityEngine;

public class AttackGreatHornState : AttackCharacterState
{

    private GreatHornController greatHornController;
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.TAUREN_S1_SOUND);
    }
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.TAUREN_S3_SOUND);
    }
    protected override void AttackSpecialEnforce()
    {
        base.AttackSpecialEnforce();
        // The controller is cast once and cached. The cast requires the owning character to be a
        // GreatHornController.
        if (greatHornController == null)
        {
            greatHornController = (GreatHornController)characterController;
        }
        greatHornController.weaponGreatHornController.OnAttackSpecial();
    }
}
