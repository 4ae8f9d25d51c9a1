/*
 * Makes the warrior's special attack a damage-reduction stance. AttackSpecial sets isReduceDamage,
 * which HumanWarriorController.AddHP reads. The flag is cleared when the special animation
 * countdown ends or the state ends.
 */
using System.Collections;
using UnityEngine;

public class AttackWarriorState : AttackCharacterState
{
    public AttackWarriorState()
    {
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.WARRIOR_S1_SOUND);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        // This flag is what makes HumanWarriorController.AddHP scale incoming damage by 0.01.
        characterController.stateParameter.isReduceDamage = true;
        AudioAssistant.Shot(StringHelper.WARRIOR_S2_SOUND);
    }

    protected override IEnumerator CountDownEndAniAttack(WaitForSeconds timeCountDown)
    {
        yield return timeCountDown;

        // The flag is cleared only after a special, so a short attack leaves it untouched.
        if (typeAttack == (int)TypeAttack.ATTACK_SPECIAL)
        {
            characterController.stateParameter.isReduceDamage = false;
        }

        characterController.aniController.SetAniIdle();

        // Any pending state-change coroutine is stopped first, so only one countdown runs at a
        // time.
        if (ieChangeState != null)
        {
            StopCoroutine(ieChangeState);
        }
        ieChangeState = CountDownChangeState();
        StartCoroutine(ieChangeState);
    }

    public override void EndState()
    {
        base.EndState();
        // Clearing the flag here as well stops the stance from persisting if the state is left
        // before the countdown ends.
        characterController.stateParameter.isReduceDamage = false;
    }
}
