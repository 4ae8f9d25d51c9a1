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
        float minDist = DIS_MAX;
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
            minDist = GetDistTwoCharacter(characterController, tmpCharacter);
            minDist = Mathf.Abs(minDist);
            if (minDist > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || minDist > distMin)
            {
                continue;
            }
            distMin = minDist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            result = true;
        }
        minDist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        minDist = Mathf.Abs(minDist);

        if (minDist < distMin && minDist < characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack)
        {
            distMin = minDist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            characterController.infoParameter.posTarget = posTarget;
            result = true;
        }
        return result;
    }
}
