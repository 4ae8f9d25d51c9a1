/*
 * Decides whether the sky mage can attack: the special attack is checked first, and otherwise only
 * the short attack is considered. Both checks go over the opposing player's characters that do not
 * move in the sky, keep the nearest within range by GetDistTwoCharacter, and then compare the
 * opposing tower by raw horizontal distance. The special check widens the character range by the
 * interpolation margin but compares the tower with the bare range. Results are written to
 * infoParameter's typeAttack and posTarget.
 */
using UnityEngine;
public class AttackSkyMageDecide : AttackCharacterDecide
{
    public AttackSkyMageDecide()
    {
    }

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
    }

    protected override bool IsAbleAttack()
    {
        float dist = DIS_MAX;
        bool ableAttack = false;
        // distMin is reset before the special check, which does not reset it itself; the special
        // check changes distMin only when it finds a target and returns true, so after a failed
        // special check the short scan still starts from DIS_MAX.
        distMin = dist;
        if (IsAbleAttackSpecial())
        {
            ableAttack = true;
            return ableAttack;
        }
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController target = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, target) == true)
            {
                continue;
            }
            // Sky-moving characters are skipped, so the mage only targets characters that do not
            // move in the sky.
            if (target.dataCharacter.typeMoveCharacter == TypeMoveCharacter.SKY)
            {
                continue;
            }
            dist = GetDistTwoCharacter(characterController, target);
            // The short range is used with no interpolation margin, and an equal distance replaces
            // the earlier best, so the later of two equally near targets is kept.
            if (dist > characterController.infoParameter.rangerAttackShort
                || dist > distMin)
            {
                continue;
            }
            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            ableAttack = true;
        }

        // check tower
        dist = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        dist = Mathf.Abs(dist);

        // The tower wins only with a strictly smaller distance than the nearest character and
        // within short range; its raw x is used here, not GetPosXAttackTower.
        if (dist < distMin
            && dist < characterController.infoParameter.rangerAttackShort)
        {
            distMin = dist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;

            ableAttack = true;
        }

        // posTarget is written whether or not a target was found; when nothing was found it
        // rewrites the field's earlier value.
        characterController.infoParameter.posTarget = posTarget;
        return ableAttack;
    }

    protected override bool IsAbleAttackSpecial()
    {
        float dist = DIS_MAX;
        bool ableAttack = false;

        // Special attack needs both a ready skill and auto attack; otherwise nothing is scanned.
        if (characterController.stateParameter.isAbleSkillSpecial == false
         || characterController.stateParameter.isAttackAuto == false)
        {
            return ableAttack;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController target = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, target) == true)
            {
                continue;
            }
            // The distance is computed before the sky filter, so skipped sky characters only cost
            // the calculation.
            dist = GetDistTwoCharacter(characterController, target);
            if (target.dataCharacter.typeMoveCharacter == TypeMoveCharacter.SKY)
            {
                continue;
            }

            GetDistInterpolate(characterController, target);

            // GetDistInterpolate runs for each target just before this check, and the margin it
            // leaves is added to the special range.
            if (dist > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || dist > distMin)
            {
                continue;
            }
            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            ableAttack = true;
        }

        // check tower
        dist = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        dist = Mathf.Abs(dist);

        if (dist < distMin
            && dist < characterController.infoParameter.rangerAttackSpecial)
        {
            distMin = dist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            characterController.infoParameter.posTarget = posTarget;

            ableAttack = true;
        }
        return ableAttack;
    }
}
