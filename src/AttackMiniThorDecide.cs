/*
 * Decides whether the mini thor uses its special attack, and picks the target. It only tries when
 * the special skill is available and auto attack is on. It then scans every enemy character and
 * the enemy tower and keeps the nearest one within the special range plus the interpolation
 * margin. When a target is found, it writes the attack type and target position into the
 * controller's info parameters for the attack state to read.
 */
using App;
using UnityEngine;

public class AttackMiniThorDecide : AttackCharacterDecide
{
    private float disSkillSpecail;

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
    }

    protected override bool IsAbleAttackSpecial()
    {
        float dist = DIS_MAX;
        bool result = false;
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return result;
        }
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController tmpCharacter = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, tmpCharacter))
            {
                continue;
            }
            GetDistInterpolate(characterController, tmpCharacter);
            dist = GetDistTwoCharacter(characterController, tmpCharacter);
            dist = Mathf.Abs(dist);
            // A character is skipped if it is beyond the widened range or is not nearer than the
            // best distance so far. distMin is a base-class field that this method only lowers.
            if (dist > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || dist > distMin)
            {
                continue;
            }
            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            result = true;
        }
        // The tower is measured from the x that GetPosXAttackTower gives for it. It wins only if
        // it is strictly nearer than any character chosen above. For example, with range 5 and
        // margin 0.5, a character at 3 sets distMin to 3, and a tower at 2 then replaces it as the
        // target.
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);

        if (dist < distMin && dist < characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack)
        {
            distMin = dist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            characterController.infoParameter.posTarget = posTarget;
            result = true;
        }
        return result;
    }
}
