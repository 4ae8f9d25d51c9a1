/*
 * Axe attack state. The short attack works through a throw-axe trigger collider: the enforce step
 * switches the collider on, and WeaponAxeController deals damage on contact. The collider is
 * switched off again when the attack animation's countdown ends or when the state ends. The
 * special attack is an instant box overlap at the first attack point that damages each overlapped
 * enemy character and each overlapped tower.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AttackStateAxe : AttackCharacterState
{
    private Transform transThrowAxe;
    private PublicInfoAxe publicInfo;
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.AXE_S3_SOUND);
    }
    protected override void AttackShortEnforce()
    {
        // The PublicInfoAxe and the throw transform are cached on first use. The cast requires the
        // character's publicInfo to be a PublicInfoAxe.
        if (transThrowAxe == null)
        {
            publicInfo = (PublicInfoAxe)characterController.publicInfo;
            transThrowAxe = publicInfo.transAttackThrowAxe;
        }
        publicInfo.boxThrowAxe2D.enabled = true;
    }
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.AXE_S1_SOUND);
    }
    protected override void AttackSpecialEnforce()
    {
        // The box is centred on pointAttack1 with size rangeBoxAttack1 and no rotation. It is
        // filtered by layerAttack over the full depth range.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, characterController.publicInfo.layerAttack, -Mathf.Infinity, Mathf.Infinity);
        FunctionHelper.ShowDebugColorRed(arrayColliderEnemy.Length, "Number Collider Character");
        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController tmpCharacter = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            // Characters of the same player are skipped. Towers are damaged here with no owner
            // check.
            if (tmpCharacter != null && characterController.idPlayer != tmpCharacter.idPlayer)
            {
                tmpCharacter.AddHP(-characterController.infoParameter.damageSpecial);
            }
            TowerController towerController = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (towerController != null)
            {
                towerController.AddHp(-characterController.infoParameter.damageSpecial);
            }
        }
    }
    protected override IEnumerator CountDownEndAniAttack(WaitForSeconds timeCountDown)
    {
        yield return timeCountDown;
        // publicInfo stays null until the first short attack, so this check keeps the code from
        // touching the collider before it has been cached.
        if (publicInfo != null)
        {
            publicInfo.boxThrowAxe2D.enabled = false;
        }
        characterController.aniController.SetAniIdle();
        // Any pending change-state coroutine is stopped first, so only one switch is ever queued.
        if (ieChangeState != null)
        {
            StopCoroutine(ieChangeState);
        }
        ieChangeState = CountDownChangeState();
        StartCoroutine(ieChangeState);
    }
    public override void EndState()
    {
        // Switching the collider off when the state ends keeps the axe from hitting outside an
        // attack.
        if (publicInfo != null)
        {
            publicInfo.boxThrowAxe2D.enabled = false;
        }
        base.EndState();
    }
}
