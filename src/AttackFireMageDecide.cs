/*
 * Decides the fire mage's attack, which is only ever short or special. The special check runs
 * first and needs both the special flag and auto attack. It targets the nearest ground-moving
 * enemy whose distance lies between disMinAbleAttack and the special range, or the enemy tower if
 * strictly nearer. Otherwise the same search runs with the short range, and the tower is accepted
 * with no minimum distance. The chosen type and target go into infoParameter.
 */
using UnityEngine;

/// <summary>
/// attack decide of fireMage
/// </summary>
public class AttackFireMageDecide : AttackCharacterDecide
{
    public AttackFireMageDecide()
    {

    }

    /// <summary>
    /// check Is able attack of Character
    /// </summary>
    /// <returns></returns>
    protected override bool IsAbleAttack()
    {
        float dist = DIS_MAX;
        bool isAttack = false;
        // distMin is reset before IsAbleAttackSpecial because the special search also compares
        // against it.
        distMin = dist;
        if (IsAbleAttackSpecial())//Check is able attack special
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
            // Example: disMinAbleAttack 1 and short range 4. An enemy at 0.5 is too close and one
            // at 5 too far; one at 3 is accepted.
            if (dist > characterController.infoParameter.rangerAttackShort || dist > distMin ||dist < disMinAbleAttack)
            {
                continue;
            }
            if (characterTemp.infoParameter.isMoveGroud)
            {
                distMin = dist;
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;             
               posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
               isAttack = true;
            }
          else
            {
                continue;
            }
        }
        // Measured to the tower's transform, with no minimum distance applied.
        dist = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        dist = Mathf.Abs(dist);
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackShort)
        {
            distMin = dist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            isAttack = true;
        }
        characterController.infoParameter.posTarget = posTarget;
        return isAttack;
    }

    protected override bool IsAbleAttackSpecial()
    {
        float dist = DIS_MAX;
        bool isAttack = false;
        // Special needs both the skill to be available and auto attack to be on.
        if (!characterController.stateParameter.isAbleSkillSpecial ||  !characterController.stateParameter.isAttackAuto)
        {
            return isAttack;
        }
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController characterTemp = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, characterTemp))
            {
                continue;
            }
            // Targets that do not move on the ground are never chosen for the special.
            if (!characterTemp.infoParameter.isMoveGroud)
                continue;

            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);
            if (dist > characterController.infoParameter.rangerAttackSpecial || dist > distMin ||dist < disMinAbleAttack)
            {
                continue;
            }
            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            // Written for each better candidate, so the final value belongs to the nearest one.
            characterController.infoParameter.posTarget = posTarget;
            isAttack = true;              
        }
        dist = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        dist = Mathf.Abs(dist);
        // The tower replaces the chosen enemy only when it is strictly nearer and inside the
        // special range.
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackSpecial)
        {
            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.posTarget = posTarget;
            isAttack = true;
        }
        return isAttack;
    }
}
