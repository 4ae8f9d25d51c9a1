/*
 * Chooses the knight's target. A special attack is tried first through the inherited
 * IsAbleAttackSpecial. Otherwise it picks the nearest enemy that moves on the ground, or the
 * tower, within long range, choosing a short attack when close and a long (dash) attack otherwise.
 * It writes the type and target point into infoParameter.
 */
using UnityEngine;

public class AttackKnightDecide : AttackCharacterDecide {
    public AttackKnightDecide()
    {
    }

    protected override bool IsAbleAttack()
    {
        float dist = DIS_MAX;
        bool isAbleAttack = false;
        // distMin is reset before the special pass, which shares it with the ground pass below.
        distMin = dist;

        if (IsAbleAttackSpecial())
        {
            isAbleAttack = true;
            return isAbleAttack;
        }

        BaseCharacterController temp;
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            temp = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, temp)) continue;

            dist = characterController.mtrans.position.x - temp.mtrans.position.x;
            dist = Mathf.Abs(dist);
            if (dist > characterController.infoParameter.rangerAttackLong || dist > distMin) continue;

            // Only ground-moving enemies are targeted, and distMin is updated only for them, so an
            // enemy that does not move on the ground never blocks a farther ground target.
            if (temp.infoParameter.isMoveGroud)
            {
                distMin = dist;
                // With short range 1.5 and long range 4, an enemy at 1 gives ATTACK_SHORT and one
                // at 3 gives ATTACK_LONG.
                if (dist < characterController.infoParameter.rangerAttackShort)
                {
                    characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                }
                else
                {
                    characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
                }
                posTarget = temp.publicInfo.pointByHit.position;

                isAbleAttack = true;
            }
        }
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        if (dist < distMin)
        {
            // For the tower the short bound is inclusive (<=), while for enemies it is strict (<).
            // At exactly rangerAttackShort the tower gets a short attack but an enemy gets a long
            // one.
            if (dist <= characterController.infoParameter.rangerAttackShort)
            {
                distMin = dist;
                posTarget = characterController.towerControllerOther.mtrans.position;
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;

                isAbleAttack = true;
            }
            else if (dist < characterController.infoParameter.rangerAttackLong)
            {
                distMin = dist;
                posTarget = characterController.towerControllerOther.mtrans.position;
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;

                isAbleAttack = true;
            }

        }
        // This is written even when nothing qualified, carrying the previous posTarget.
        characterController.infoParameter.posTarget = posTarget;

        return isAbleAttack;
    }
}
