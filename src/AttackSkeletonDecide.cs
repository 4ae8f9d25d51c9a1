/*
 * Decides whether the skeleton can attack and with which attack, trying the special attack, then
 * the short attack, then the long attack, and stopping at the first that succeeds. Each try is one
 * pass of IsAttack over the opposing player's characters that move on the ground, keeping the one
 * nearest by horizontal distance within range, followed by a check of the opposing tower. The
 * chosen attack type and target position are written into the controller's infoParameter for the
 * attack state to use. IsAttack resets the inherited distMin at its start, so one pass never
 * carries its nearest distance into the next.
 */
using UnityEngine;
public class AttackSkeletonDecide : AttackCharacterDecide
{
    public AttackSkeletonDecide()
    {
    }

    public override void Init(BaseCharacterController controller)
    {
        // Both margins are set before base.Init, so they are already in place while the base
        // initialisation runs.
        distInterpolateAttack = 2f;
        distInterpolateAttackDefault = 2f;
        base.Init(controller);
    }

    protected override bool IsAbleAttack()
    {
        bool ableAttack = false;

        if (IsAbleAttackSpecial())
        {
            ableAttack = true;
            return ableAttack;
        }

        // Short is tried before long, so a target within short reach gives ATTACK_SHORT even when
        // the long range would also cover it.
        ableAttack = IsAttack(characterController.infoParameter.rangerAttackShort, TypeAttack.ATTACK_SHORT);
        if (ableAttack == true)
        {
            return ableAttack;
        }

        ableAttack = IsAttack(characterController.infoParameter.rangerAttackLong, TypeAttack.ATTACK_LONG);

        return ableAttack;
    }

    protected override bool IsAbleAttackSpecial()
    {
        bool isAbleAttackSpecial = false;

        // The special attack needs both a ready skill and auto attack; if either is off, no scan
        // happens and false is returned.
        if (characterController.stateParameter.isAbleSkillSpecial == false
         || characterController.stateParameter.isAttackAuto == false)
        {
            return isAbleAttackSpecial;
        }

        isAbleAttackSpecial = IsAttack(characterController.infoParameter.rangerAttackSpecial, TypeAttack.ATTACK_SPECIAL);
        return isAbleAttackSpecial;
    }

    private bool IsAttack(float rangerAttack, TypeAttack typeAttack)
    {
        float dist = DIS_MAX;
        this.distMin = DIS_MAX;
        bool ableAttack = false;
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController target = characterController.playerControllerOther.listCharacter[i];

            if (IsOvercomming(characterController, target) == true)
            {
                continue;
            }

            if (target.infoParameter.isMoveGroud == false)
            {
                continue;
            }

            dist = characterController.mtrans.position.x - target.mtrans.position.x;
            dist = Mathf.Abs(dist);
            // GetDistInterpolate runs for every target, and the short attack then halves the
            // resulting margin, e.g. a margin of 2 becomes 1, so a short range of 1.5 accepts
            // targets up to 2.5 away.
            if (typeAttack != TypeAttack.ATTACK_SHORT)
            {
                GetDistInterpolate(characterController, target);
            }
            else
            {
                GetDistInterpolate(characterController, target);
                this.distInterpolateAttack = this.distInterpolateAttack / 2;
            }
            // A target is skipped when it is beyond range plus margin or farther than the best so
            // far; an equal distance is accepted, so the later of two equally near targets wins.
            if (dist > rangerAttack + distInterpolateAttack
                || dist > this.distMin)
            {
                continue;
            }
            this.distMin = dist;
            characterController.infoParameter.typeAttack = typeAttack;
            this.posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = this.posTarget;

            ableAttack = true;
        }

        // The tower is measured at the x given by GetPosXAttackTower and compared with the plain
        // range, with no margin; it needs a strictly smaller distance than any accepted character,
        // so a character at the same distance keeps priority.
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);

        if (dist < this.distMin
            && dist < rangerAttack)
        {
            this.distMin = dist;
            characterController.infoParameter.typeAttack = typeAttack;
            this.posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.posTarget = posTarget;

            ableAttack = true;
        }
        return ableAttack;
    }
}
