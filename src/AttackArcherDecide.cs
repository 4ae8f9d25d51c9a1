/*
 * Decides whether the archer can attack and with which attack, and writes the chosen type and
 * target position into the character's infoParameter. IsAbleAttack first tries the special shot,
 * then scans enemy characters for the nearest ground target, then checks the enemy tower. distMin
 * carries the nearest distance from step to step, so a later candidate wins only if it is no
 * farther. All distances are measured on x only.
 */
using UnityEngine;

public class AttackArcherDecide : AttackCharacterDecide
{

    float distS3;
    float rangerAttackSpecial;
    float rangerAttackSky;
    /// <summary>
    /// Special shots skip flying enemies closer than 1 unit, and skip the tower at 3 units or
    /// closer.
    /// </summary>
    float distMinAttackS3Sky = 1f, distMinAttackS3Ground = 3f;

    Vector2 velocityCurrent = new Vector2(0,0);
    float engle = 60, speed = 13, gravity = 9.8f;


    protected override bool IsAbleAttack()
    {
        float dis = DIS_MAX;
        bool isAbleAttack = false;
        // Reset before the special check. If that check fails, distMin stays at DIS_MAX, because
        // every change the check makes to distMin comes with a true result.
        distMin = dis;

        if (IsAbleAttackSpecial()) {
            isAbleAttack = true;
            return isAbleAttack;
        }

		for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
		{

            BaseCharacterController otherController = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController,otherController))
            {
                continue;
            }


            dis = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
			dis = Mathf.Abs(dis);

			// Skips enemies that are out of long range or farther than the best one so far.
			if (dis > characterController.infoParameter.rangerAttackLong || dis > distMin)
				continue;

            // Only enemies moving on the ground are valid targets for normal attacks.
            if (!otherController.infoParameter.isMoveGroud)
                continue;

            if (dis < characterController.infoParameter.rangerAttackShort)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;  
             } else
            {
                // The BossMelee hero is attacked only at short range; beyond it, the loop skips
                // that enemy instead of shooting it.
                if (otherController.idCharacter == (int)IDHeroes.BossMelee)
                    continue;
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;

            }


			distMin = dis;
			posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;

            characterController.infoParameter.posTarget = posTarget;
            isAbleAttack = true;
        }


        // The tower replaces the chosen enemy when it is within long range and no farther away.
        // For example, with long range 8 and short range 2, an enemy at 5 and the tower at 4 give
        // a long attack at the tower.
        dis = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        dis = Mathf.Abs(dis);
        if (dis > distMin || dis > characterController.infoParameter.rangerAttackLong) { }

        else
        {
            if (dis < characterController.infoParameter.rangerAttackShort)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                isAbleAttack = true;

            }
            else
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
                isAbleAttack = true;

            }
           
            distMin = dis;
            posTarget = characterController.towerControllerOther.mtrans.position;
        }

        // Written even when nothing qualified, so infoParameter then receives whatever posTarget
        // currently holds.
        characterController.infoParameter.posTarget = posTarget;
        return isAbleAttack;

	}


    protected override  bool IsAbleAttackSpecial()
    {
        float dis = DIS_MAX;
        bool isAbleAttack = false;
        distMin = dis;
        // The special attack needs the skill to be ready and auto attack to be on; otherwise no
        // target is written.
        if (!characterController.stateParameter.isAbleSkillSpecial || (!characterController.stateParameter.isAttackAuto)) {
            return isAbleAttack;
        }
        rangerAttackSpecial = characterController.infoParameter.rangerAttackSpecial;
        // Flying enemies count only within half the special range plus distInterpolateAttack. For
        // example, range 10 with a margin of 0 allows sky targets from 1 to 5 units away.
        rangerAttackSky     = rangerAttackSpecial / 2;
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController otherController = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, otherController))
            {
                continue;
            }
            dis = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dis = Mathf.Abs(dis);
            GetDistInterpolate(characterController, otherController);
            if (!otherController.infoParameter.isMoveGroud)
            {
                if (dis > distMin || dis > rangerAttackSky + distInterpolateAttack || dis < distMinAttackS3Sky)
                    continue;
                distMin = dis;
                isAbleAttack = true;
            }
            else
            {
                if (dis > rangerAttackSpecial + distInterpolateAttack || dis > distMin)
                    continue;
                distMin = dis;
                isAbleAttack = true;
            }


            // Every enemy that passes the checks above becomes the special target, so the last one
            // to pass, which is also the nearest, wins.
            if (isAbleAttack)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;

                characterController.infoParameter.posTarget = posTarget;
            }

        }
        dis = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        dis = Mathf.Abs(dis);
        // The tower is checked against the special range without distInterpolateAttack, and it
        // wins only when it is strictly closer than any enemy already chosen.
        if (dis < distMin && dis < characterController.infoParameter.rangerAttackSpecial && dis > distMinAttackS3Ground)
        {
            distMin = dis;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.towerControllerOther.mtrans.position;

            characterController.infoParameter.posTarget = posTarget;
            isAbleAttack = true;
        }

        return isAbleAttack;
    }

    /// <summary>
    /// Keeps distInterpolateAttack as a non-negative margin; the two controllers passed in are not
    /// read.
    /// </summary>
    public override void GetDistInterpolate(BaseCharacterController mine, BaseCharacterController other)
    {
        distInterpolateAttack = Mathf.Abs(distInterpolateAttack);
    }
}
