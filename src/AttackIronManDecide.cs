/*
 * Decides whether this character can attack, which target it should attack and with which attack
 * type, and writes the result into infoParameter. IsAbleAttack first gives the special attack a
 * chance. If the special attack does not qualify, it picks the nearest enemy character within long
 * range, then lets the enemy tower replace that choice if the tower is strictly nearer. Both
 * methods share the inherited distMin as the best distance so far. IsAbleAttack resets distMin to
 * DIS_MAX, and IsAbleAttackSpecial compares against it without resetting it.
 */
using UnityEngine;

public class AttackIronManDecide : AttackCharacterDecide
{
    /// <summary>
    /// Minimum x-distance for the special attack: enemies closer than 1.5 units are skipped as
    /// special-attack targets.
    /// </summary>
    float distMinAttackS3 = 1.5f;
    public AttackIronManDecide()
    {

    }

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
        // This is assigned after base.Init, so 1.5 is the value left in place.
        distInterpolateAttackDefault = 1.5f;
    }

    protected override bool IsAbleAttack()
    {
        float distTemp = DIS_MAX;
        bool isAble = false;
        // distMin is reset here because IsAbleAttackSpecial, called next, reads it as its starting
        // best distance.
        distMin = distTemp;

        //Nếu được attack đặc biệt thì tiến hành attack
        if (IsAbleAttackSpecial())
        {
            isAble = true;
            return isAble;
        }

        //Thực hiện tấn công các player khác
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController tempCharacterOther = characterController.playerControllerOther.listCharacter[i];

            if (IsOvercomming(characterController, tempCharacterOther))
            {
                continue;
            }
            distTemp = GetDistTwoCharacter(this.characterController, tempCharacterOther);

            // A candidate is skipped when it is beyond long range or farther than the best so far.
            // A candidate at exactly the same distance replaces the earlier one.
            if (distTemp > characterController.infoParameter.rangerAttackLong || distTemp > distMin)
            {
                continue;
            }

            distMin = distTemp;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            isAble = true;

            // The short attack is chosen only when the target is inside short range and is a
            // ground mover. Anything else within long range gets the long attack.
            if(distTemp < characterController.infoParameter.rangerAttackShort && tempCharacterOther.infoParameter.isMoveGroud)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            }
            else
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG; 
            }

            
        }

        //Thực hiện tấn công Tower
        distTemp = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        // The tower distance is the absolute x gap between this character and the attack
        // x-position that GetPosXAttackTower derives from the tower's x.
        distTemp = Mathf.Abs(distTemp);

        // The tower wins only when it is strictly nearer than the chosen character. For example,
        // with a character at 3, the tower at 2.5 and a long range of 5, the tower becomes the
        // target.
        if (distTemp < distMin && distTemp < characterController.infoParameter.rangerAttackLong)
        {
            distMin = distTemp;
            posTarget = characterController.towerControllerOther.mtrans.position;
            isAble = true;

            // The aim point is raised by highTower above the tower's origin.
            posTarget.y += highTower;
            
            if(distTemp < characterController.infoParameter.rangerAttackShort)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            }
            else
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
            }
            
        }
        // This is written even when isAble is false, in which case it keeps whatever posTarget
        // last held.
        characterController.infoParameter.posTarget = posTarget;

        return isAble;

    }

    protected override bool IsAbleAttackSpecial()
    {
        // Special-attack targets are chosen by absolute x-distance, and the chosen target's
        // position and object are written into infoParameter.
        float distTemp = DIS_MAX;
        bool isAble = false;

        //Nếu không thể Attack đặc biệt nếu stateParameter attackSpecial
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return isAble;
        }

        //Thực hiện tấn công các player khác
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController tempCharacterOther = characterController.playerControllerOther.listCharacter[i];

            // Only ground movers are considered for the special attack.
            if (!tempCharacterOther.infoParameter.isMoveGroud)
            {
                continue;
            }

            if (IsOvercomming(characterController, tempCharacterOther))
            {
                continue;
            }

            // This is called for each candidate before distInterpolateAttack is read in the range
            // test below.
            GetDistInterpolate(characterController, tempCharacterOther);

            distTemp = characterController.mtrans.position.x - tempCharacterOther.mtrans.position.x;
            distTemp = Mathf.Abs(distTemp);

            //Nếu vùng attack + skill lớn hơn khoảng cách hiện tại
            //iro man có thêm khoảng cách min attack
            if (distTemp > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || distTemp < distMinAttackS3 || distTemp > distMin)
            {
                continue;
            }

            distMin = distTemp;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = tempCharacterOther.publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            characterController.infoParameter.objTarget = tempCharacterOther;

            characterController.infoParameter.isTargetTower = false;
            isAble = true;
        }

        //Thực hiện tấn công Tower
        distTemp = characterController.mtrans.position.x
            - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        distTemp = Mathf.Abs(distTemp);

        // The tower test uses the plain special range, with no interpolation term and no minimum
        // distance, and the tower must be strictly nearer than any chosen character.
        if (distTemp < distMin && distTemp < characterController.infoParameter.rangerAttackSpecial)
        {
            distMin = distTemp;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.towerControllerOther.mtrans.position;

            posTarget.y += highTower;
            characterController.infoParameter.posTarget = posTarget;
            characterController.infoParameter.objTarget = characterController.towerControllerOther;
            // isTargetTower and objTarget tell AttackIronManState whether to compute its dash stop
            // point against a tower or a character.
            characterController.infoParameter.isTargetTower = true;
            isAble = true;
        }


        return isAble;
    }
}
