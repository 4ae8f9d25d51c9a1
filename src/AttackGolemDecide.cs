/*
 * Chooses the golem's target on each decision. A special attack on the nearest enemy or tower in
 * special range is tried first. Only when none qualifies does it pick the nearest target in short
 * range. Both passes measure horizontal distance only, share the inherited distMin and posTarget,
 * and write the chosen attack type and target point into infoParameter for the attack state.
 */
using UnityEngine;

public class AttackGolemDecide : AttackCharacterDecide {
    public AttackGolemDecide()
    {
    }

    protected override bool IsAbleAttack()
    {
        float dist = DIS_MAX;
        bool isAbleAttack = false;
        // distMin must be reset before IsAbleAttackSpecial, which compares against it without
        // resetting it. When the special pass returns false it has left distMin at DIS_MAX, so the
        // short pass starts fresh.
        distMin = dist;

        if (IsAbleAttackSpecial())
        {
            isAbleAttack = true;
            return isAbleAttack;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController temp = characterController.playerControllerOther.listCharacter[i];
            // Enemies for which IsOvercomming holds are skipped here, but they are not skipped in
            // the special pass.
            if (IsOvercomming(characterController, temp)) continue;

            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);
            // Equal distances are not skipped, so the later enemy in listCharacter wins a tie. For
            // example, with range 1.5, enemies at 1.2 and 1.2 both pass and the second is kept.
            if (dist > characterController.infoParameter.rangerAttackShort || dist > distMin) continue;

            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            isAbleAttack = true;
        }

        // The distance is measured to the x that GetPosXAttackTower returns, but the target point
        // is the tower's own position. The tower replaces an enemy only if it is strictly closer
        // and strictly inside short range.
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        if (dist < distMin)
        {
            if (dist < characterController.infoParameter.rangerAttackShort)
            {
                distMin = dist;
                posTarget = characterController.towerControllerOther.mtrans.position;
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                isAbleAttack = true;
            }
        }
        // This is written even when nothing qualified, in which case posTarget keeps whatever
        // value it last held.
        characterController.infoParameter.posTarget = posTarget;

        return isAbleAttack;
    }

    override protected bool IsAbleAttackSpecial()
    {
        float dist = DIS_MAX;
        bool isAbleAttack = false;
        // No special attack happens unless the special skill is ready and auto attack is on.
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return isAbleAttack;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController temp = characterController.playerControllerOther.listCharacter[i];
            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);
            // Enemies get extra reach of distInterpolateAttack, while the tower check below uses
            // rangerAttackSpecial alone. With special range 3 and an interpolation of 0.5, an
            // enemy at 3.4 qualifies but a tower at 3.4 does not.
            if (dist > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || dist > distMin) continue;

            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            // The target is written to infoParameter on every improvement, so the last accepted
            // (nearest) candidate is what remains.
            characterController.infoParameter.posTarget = posTarget;

            isAbleAttack = true;
        }

        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        if (dist < distMin)
        {
            if (dist < characterController.infoParameter.rangerAttackSpecial)
            {
                distMin = dist;
                posTarget = characterController.towerControllerOther.mtrans.position;
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
                characterController.infoParameter.posTarget = posTarget;
                isAbleAttack = true;
            }
        }

        return isAbleAttack;
    }
}
