/*
 * Overrides the rogue's special-attack choice. Enemies in the air must be inside half the special
 * range but no nearer than distMinAbleAttackSky. Ground enemies and the tower use the full special
 * range. The nearest qualifying target wins and is written into infoParameter.
 */
using UnityEngine;

public class AttackRoguesDecide : AttackCharacterDecide
{
    private float rangerAttack;
    /// <summary>
    /// This initial value is overwritten each time IsAbleAttackSpecial gets past its early return.
    /// </summary>
    protected float rangerAttackSky = 1.5f;
    /// <summary>
    /// The minimum distance for hitting an air target; nearer air enemies are skipped.
    /// </summary>
    private float distMinAbleAttackSky = 1.5f;
    public AttackRoguesDecide()
    {
    }

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
    }


    override protected bool IsAbleAttackSpecial()
    {
        float dist = DIS_MAX;
        // This method resets distMin itself, unlike the golem's special pass.
        distMin = DIS_MAX;
        bool isAbleAttack = false;
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return isAbleAttack;
        }
        rangerAttack = characterController.infoParameter.rangerAttackSpecial;
        // With special range 4, the air reach becomes 2.
        rangerAttackSky = rangerAttack / 2;
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController temp = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, temp)) continue;
            dist = characterController.mtrans.position.x - temp.mtrans.position.x;

            dist = Mathf.Abs(dist);

            if (!temp.infoParameter.isMoveGroud)
            {
                // Called for each pair before distInterpolateAttack is read in the test below.
                GetDistInterpolate(characterController, temp);
                // With special range 4 and no interpolation, an air enemy at 1 is skipped as too
                // close, one at 1.8 is accepted, and one at 2.5 is too far.
                if (dist > rangerAttackSky + distInterpolateAttack || dist > distMin || dist < distMinAbleAttackSky) continue;

                distMin = dist;
                isAbleAttack = true;
            }
            else
            {
                GetDistInterpolate(characterController, temp);
                if (dist > rangerAttack + distInterpolateAttack || dist > distMin) continue;

                distMin = dist;
                isAbleAttack = true;
            }
            // Reached only when this enemy passed its test, so the stored target is always the
            // nearest found so far.
            if (isAbleAttack)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                characterController.infoParameter.posTarget = posTarget;
            }
        }

        // The tower is measured to its raw x, not through GetPosXAttackTower, and without
        // interpolation.
        dist = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        dist = Mathf.Abs(dist);
        if (dist < distMin)
        {
            if (dist < rangerAttack)
            {
                distMin = dist;
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
                posTarget = characterController.towerControllerOther.mtrans.position;
                characterController.infoParameter.posTarget = posTarget;

                isAbleAttack = true;
            }
        }

        return isAbleAttack;
    }
}
