/*
 * Gives the knight its attack sounds and turns its long attack into a dash. The dash enables the
 * ghost trail and tweens the knight along x, stopping one short-attack range from the target. When
 * the tween completes it turns the trail off and lands a short hit.
 */
using DG.Tweening;
using UnityEngine;

public class AttackKnightState : AttackCharacterState
{
    public AttackKnightState()
    {
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.Knight_S1_SOUND);
    }

    public override void AttackLong()
    {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.Knight_S2_SOUND);
    }
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.Knight_S3_SOUND);
    }
    private Coroutine coFastMoveToObject;
    private KnightController knightController;
    /// <summary>
    /// The base long hit runs first, then the dash.
    /// </summary>
    protected override void AttackLongEnforce()
    {
        base.AttackLongEnforce();

        if (knightController == null)
        {
            knightController = (KnightController)characterController;
        }
        knightController.SetGhost(true);
        Vector3 newPos = characterController.mtrans.position;
        float rangerShort = characterController.infoParameter.rangerAttackShort;
        // For example, with target x 10, short range 1.5 and direction -1, the knight moves to x
        // 8.5.
        newPos.x = characterController.infoParameter.posTarget.x + rangerShort * characterController.direction;
        // The 0.1-second tween calls OnSkillS2Done on completion, so the short hit lands only
        // after the move finishes.
        characterController.mtrans.DOMoveX(newPos.x, 0.1f).OnComplete(OnSkillS2Done);
    }

    void OnSkillS2Done()
    {
        // knightController was cached in AttackLongEnforce before this callback could run.
        knightController.SetGhost(false);
        AttackShortEnforce();
    }



}
