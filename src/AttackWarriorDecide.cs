/*
 * Lets the warrior pick its special whenever the special is available and auto attack is on. It
 * aims at the enemy tower's position regardless of distance and records that target in
 * infoParameter.
 */
using UnityEngine;
/// <summary>
/// state attack play
/// </summary>
public class AttackWarriorDecide : AttackCharacterDecide
{
    public AttackWarriorDecide()
    {

    }

    protected override bool IsAbleAttackSpecial()
    {
        bool isAttack = false;
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return isAttack;
        }

        // No range check is made, so the special is always chosen once both flags are set.
        characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
        posTarget = characterController.towerControllerOther.mtrans.position;
        characterController.infoParameter.posTarget = posTarget;
        isAttack = true;
        return isAttack;
    }

    private bool IsProtectEscapeWeapon()
    {
        FunctionHelper.ShowDebugColorRed("Cần quét xung quang có weapon nào của Enemy tấn công tới không???");
        return false;
    }
}
