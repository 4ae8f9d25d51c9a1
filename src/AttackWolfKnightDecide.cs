/*
 * Decides whether the wolf knight can strike and what it should target. IsAbleAttack checks the
 * special first. It then looks for the nearest grounded enemy in front of the knight within short
 * range, and finally considers the enemy tower. IsAbleAttackSpecial runs the same kind of search
 * with the special range. The winner's attack type and hit point are written into the shared info
 * parameters, and distMin carries the best distance between the two checks.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AttackWolfKnightDecide : AttackCharacterDecide
{

    protected override bool IsAbleAttack()
    {
        float dist = DIS_MAX;
        bool isAble = false;
        // distMin is reset here before IsAbleAttackSpecial runs, so the special search also starts
        // from DIS_MAX.
        distMin = dist;
        if (IsAbleAttackSpecial())
        {
            isAble = true;
            return isAble;
        }
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController cCon = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, cCon))
            {
                continue;
            }
            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            // dist is signed at this point. Facing -1 keeps enemies with dist <= 0, which are at
            // larger x; facing 1 keeps those with dist >= 0. Only enemies in front are therefore
            // targeted.
            if (characterController.direction == -1 && dist > 0)
            {
                continue;
            }

            if (characterController.direction == 1 && dist < 0)
            {
                continue;
            }

            dist = Mathf.Abs(dist);
            // Short attacks use rangerAttackShort with no interpolation margin. An enemy at
            // exactly the current best distance also passes and takes over.
            if (dist > characterController.infoParameter.rangerAttackShort || dist > distMin)
            {
                continue;
            }
            // The knight never chooses an enemy that is not on the ground.
            if (!cCon.infoParameter.isMoveGroud)
            {
                continue;
            }
            distMin = dist;

            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            isAble = true;
        }

        // Tower distance is measured to the x returned by GetPosXAttackTower, not to the tower's
        // own x. The tower wins only if it is strictly nearer than the best enemy.
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController,characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackShort)
        {
            distMin = dist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            isAble = true;
        }
        // posTarget is written once, at the end. When nothing qualifies, the existing value of the
        // posTarget field is stored.
        characterController.infoParameter.posTarget = posTarget;
        return isAble;
    }




    protected override bool IsAbleAttackSpecial()
    {

        float dist = DIS_MAX;
        bool isAble = false;

        // The special is searched only when the skill is available and auto attack is on.
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return isAble;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController cCon = characterController.playerControllerOther.listCharacter[i];
            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            if (characterController.direction == -1 && dist > 0)
            {
                continue;
            }

            if (characterController.direction == 1 && dist < 0)
            {
                continue;
            }

            dist = Mathf.Abs(dist);

            // The special reach adds distInterpolateAttack as a margin. Example: with
            // rangerAttackSpecial 2 and a margin of 0.3, a grounded enemy 2.2 ahead is accepted.
            if (dist > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || dist > distMin)
            {
                continue;
            }
            if (!cCon.infoParameter.isMoveGroud)
            {
                continue;
            }
            distMin = dist;

            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            isAble = true;
        }

        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController,characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        // The tower check for the special uses the short range, so the special targets the tower
        // only when the knight is already within short reach of it.
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackShort)
        {
            distMin = dist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            characterController.infoParameter.posTarget = posTarget;
            isAble = true;
        }

        return isAble;
    }
}
