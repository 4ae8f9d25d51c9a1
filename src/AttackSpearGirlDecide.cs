/*
 * Decides whether the spear girl can attack: the special attack is checked first, then one scan
 * chooses short or long by distance. The scan keeps the nearest ground-moving opposing character
 * within long range plus the interpolation margin, picks ATTACK_SHORT when it lies inside short
 * range and ATTACK_LONG otherwise, and then compares the opposing tower against the long range
 * alone. A BossMelee target that is beyond short range but closer than rangeMinAttackLongSpider
 * plus the margin is refused. The chosen type and posTarget are written to infoParameter.
 */
using UnityEngine;

public class AttackSpearGirlDecide : AttackCharacterDecide
{
    /// <summary>
    /// Minimum distance, before the margin is added, at which a BossMelee target may take the long
    /// attack.
    /// </summary>
    private float rangeMinAttackLongSpider = 3;
    public AttackSpearGirlDecide()
    {
    }

    protected override bool IsAbleAttack()
    {
        float dist = DIS_MAX;
        bool ableAttack = false;
        // The special check resets distMin itself as well, so the main scan starts from DIS_MAX
        // only if the special check found nothing.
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

            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);

            GetDistInterpolate(characterController, target);

            // The range and nearest checks run before the ground check; an equal distance replaces
            // the earlier best.
            if (dist > characterController.infoParameter.rangerAttackLong + distInterpolateAttack
                || dist > distMin)
            {
                continue;
            }
            if (target.infoParameter.isMoveGroud == false)
            {
                continue;
            }
            // distMin is lowered before the BossMelee check, so a refused boss still sets the bar
            // and any farther target after it is rejected.
            distMin = dist;

            if (dist < characterController.infoParameter.rangerAttackShort)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            }
            else
            {
                // Example: short range 1.5 and margin 2 mean a BossMelee at distance 3 is refused,
                // since 3 ≥ 1.5 and 3 < 3 + 2.
                if (target.idCharacter == (int)IDHeroes.BossMelee
                    && dist < rangeMinAttackLongSpider + distInterpolateAttack)
                {
                    // Clearing ableAttack also drops any target accepted earlier in this loop,
                    // unless a later target or the tower sets it again.
                    ableAttack = false;
                    continue;
                }
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
            }
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;

            ableAttack = true;
        }

        // check tower
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);

        // The tower needs a strictly smaller distance than distMin and is within the long range
        // without the margin; it is always given ATTACK_LONG, even when it is close.
        if (dist < distMin
            && dist < characterController.infoParameter.rangerAttackLong)
        {
            distMin = dist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;

            ableAttack = true;
        }

        // Written on every call, so when nothing was found the field's earlier value is written
        // again.
        characterController.infoParameter.posTarget = posTarget;
        return ableAttack;
    }

    protected override bool IsAbleAttackSpecial()
    {
        float dist = DIS_MAX;
        bool ableAttack = false;
        distMin = DIS_MAX;
        // Special attack needs both a ready skill and auto attack; otherwise nothing is scanned.
        if (characterController.stateParameter.isAbleSkillSpecial == false
         || characterController.stateParameter.isAttackAuto == false)
        {
            return ableAttack;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            // Unlike the main scan, this loop does not filter targets through IsOvercomming.
            BaseCharacterController target = characterController.playerControllerOther.listCharacter[i];

            if (target.infoParameter.isMoveGroud == false)
            {
                continue;
            }

            GetDistInterpolate(characterController, target);

            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);

            if (dist > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack
                || dist > distMin)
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
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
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
