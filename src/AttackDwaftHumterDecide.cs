/*
 * Decides whether the hunter attacks and with which attack. A special attack approved by
 * IsAbleAttackSpecial returns at once. Otherwise the nearest ground-moving enemy character within
 * long range is chosen, then the enemy tower if it is strictly nearer. Short or long is picked by
 * distance, and the chosen target is stored in infoParameter.posTarget.
 */
using UnityEngine;

/// <summary>
/// state attack play
/// </summary>
public class AttackDwaftHumterDecide : AttackCharacterDecide
{
    public AttackDwaftHumterDecide()
    {

    }

    /// <summary>
    /// check Is able attack of Character
    /// </summary>
    /// <returns></returns>
    protected override bool IsAbleAttack()
    {
        // DIS_MAX seeds distMin so that the first target in range is always accepted.
        float dist = DIS_MAX;
        bool isAttack = false;
        distMin = dist;
        if (IsAbleAttackSpecial())
        {
            isAttack = true;
            return isAttack;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController characterTemp = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, characterTemp))
            {
                continue;
            }
            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);
            // Skips targets beyond long range or farther than the best target found so far.
            if (dist > characterController.infoParameter.rangerAttackLong || dist > distMin)
            {
                continue;
            }
            // Only ground-moving targets update distMin and the choice. Others are passed over.
            if (characterTemp.infoParameter.isMoveGroud)
            {
                distMin = dist;
                // Example: short range 1.5 and long range 5. An enemy at 3 gives ATTACK_LONG; one
                // at 1 gives ATTACK_SHORT.
                if (dist < characterController.infoParameter.rangerAttackShort)
                {
                    characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                }
                else
                {
                    characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
                }
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                isAttack = true;
            }

        }

        // Tower distance is measured to the point from GetPosXAttackTower, but the stored target
        // is the tower's transform position.
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackLong)
        {
            distMin = dist;
            isAttack = true;
            if (dist < characterController.infoParameter.rangerAttackShort)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            }
            else
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
            }
            posTarget = characterController.towerControllerOther.mtrans.position;
        }

        // Written even when nothing was chosen, in which case it holds the posTarget field's
        // previous value.
        characterController.infoParameter.posTarget = posTarget;
        return isAttack;
    }
}
