/*
 * Decides whether the arcane mage can attack now, and picks its target. IsAbleAttack tries the
 * special skill first and otherwise falls back to a short attack. Both go through IsAttack, which
 * scans enemy characters and then the enemy tower and keeps whichever is nearest along x. The
 * chosen attack type and target position are written into the shared info parameters.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AttackArcaneMageDecide : AttackCharacterDecide
{
    /// <summary>
    /// This reach is used for enemies that are not on the ground. They can be hit within 1.5 plus
    /// the interpolation margin, whatever range the caller passes.
    /// </summary>
    protected float rangerAttackSky = 1.5f;
    protected override bool IsAbleAttack()
    {
        bool isAble = false;
        if (IsAbleAttackSpecial())
        {
            isAble = true;
            return isAble;
        }

        isAble = IsAttack(characterController.infoParameter.rangerAttackShort, TypeAttack.ATTACK_SHORT);
        return isAble;
    }

    protected override bool IsAbleAttackSpecial()
    {
        bool isAble = false;
        // The special needs both the skill to be available and auto attack to be on. Otherwise no
        // target search is made for it.
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return isAble;
        }
        isAble = IsAttack(characterController.infoParameter.rangerAttackSpecial, TypeAttack.ATTACK_SPECIAL);

        return isAble;
    }

    bool IsAttack(float rangerAttack, TypeAttack typeAttack)
    {
        float dist = DIS_MAX;
        // distMin is reset on each scan, so a target wins only if it is no farther than every
        // earlier one. With no enemies in reach and a far tower, it stays at DIS_MAX and the
        // method returns false.
        distMin = DIS_MAX;
        bool isAble = false;
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController cCon = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, cCon))
            {
                continue;
            }
            // GetDistInterpolate is called for each enemy before distInterpolateAttack is read by
            // the range checks below.
            GetDistInterpolate(characterController, cCon);
            dist = characterController.mtrans.position.x - cCon.mtrans.position.x;
            dist = Mathf.Abs(dist);
            // Airborne enemies use the fixed sky reach and have no minimum distance. Grounded ones
            // use the caller's range and must be at least disMinAbleAttack away. Example: with
            // rangerAttack 3 and a margin of 0.5, a grounded enemy 3.2 away passes, while one at
            // 3.6 is skipped.
            if (!cCon.infoParameter.isMoveGroud)
            {
                if (dist > rangerAttackSky + distInterpolateAttack || dist > distMin)
                {
                    continue;
                }
                distMin = dist;
                characterController.infoParameter.typeAttack = typeAttack;
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                characterController.infoParameter.posTarget = posTarget;
                isAble = true;
            }
            else
            {
                if (dist > rangerAttack + distInterpolateAttack || dist > distMin || dist <  disMinAbleAttack)
                {
                    continue;
                }
                distMin = dist;

                characterController.infoParameter.typeAttack = typeAttack;
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                characterController.infoParameter.posTarget = posTarget;
                isAble = true;
            }
        }

        // The tower is compared without the interpolation margin and must be strictly nearer than
        // the best character, so a character at equal distance keeps priority.
        dist = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        dist = Mathf.Abs(dist);
        if (dist < distMin && dist < rangerAttack)
        {
            distMin = dist;
            characterController.infoParameter.typeAttack = typeAttack;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.posTarget = posTarget;
            isAble = true;
        }

        return isAble;
    }
}
