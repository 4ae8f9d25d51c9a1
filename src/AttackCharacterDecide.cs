/*
 * Decides whether a character can attack now and, if so, records the attack type and target point
 * in its infoParameter. IsDecide calls IsAbleAttack, which first tries the special attack.
 * Otherwise it scans enemy ground units and then the enemy tower for the nearest target within
 * short range. Units already behind the character, judged by its facing toward the enemy tower,
 * are skipped. distMin carries the best distance between these steps, and posTarget is copied into
 * the shared infoParameter for the attack state to use.
 */
using UnityEngine;

public class AttackCharacterDecide : BaseCharaterDecision
{
    protected bool isAttack;
    protected const float DIS_MAX = 999f;
    protected Vector3 posTarget = new Vector3(0, 0);
    protected float distInterpolateAttack = 1f;
    protected float distInterpolateAttackDefault = 1f;
    protected float disMinAbleAttack = 2.5f;

    /// <summary>
    /// Nearest distance found so far in the current decision. It is reset to DIS_MAX at Init and at
    /// the start of each IsAbleAttack.
    /// </summary>
    protected float distMin = DIS_MAX;
    protected Vector3 tempVector3 = new Vector3(0, 0);
    //Khoảng ngắt giữa mặt đất và cái tháp, bới khi random hoặng cây cưng sẽ tiến vào gần tháp lấy nhân vật oánh vào tháp
    protected float highTower = 0.5f;

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
        distMin = DIS_MAX;
    }

    public override bool IsDecide()
    {
        isAttack = false;
        isAttack = IsAbleAttack();
        return isAttack;
    }
    protected virtual bool IsAbleAttack()
    {
        //Check Enemy
        float dist = DIS_MAX;
        bool isAbleAttack = false;
        // Reset before the special check, which also compares against distMin. The special check
        // changes distMin only when it also returns true, so a failed special leaves DIS_MAX for
        // the short-range scan.
        distMin = dist;
        //Neu nhan vat da o san sang Skill => Uu tien danh no
        if (IsAbleAttackSpecial())
        { 
            isAbleAttack = true;
            // A ready special takes priority. Its target was already written to infoParameter.
            return isAbleAttack;
        }
        //Else
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController temp = characterController.playerControllerOther.listCharacter[i];
            //Only Enemy Ground Because Player can't attack when Enemy fly
            if (!temp.infoParameter.isMoveGroud) continue;
            if (IsOvercomming(characterController, temp)) continue;

            // Edge-to-edge distance, so a wide enemy counts as nearer. The check below keeps the
            // closest enemy within short range.
            dist = GetDistTwoCharacter(characterController, temp);
            if (dist > characterController.infoParameter.rangerAttackShort || dist > distMin) continue; // > dist attack Short

            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            isAbleAttack = true;

        }

        //Check Tower;
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackShort)
        {
            distMin = dist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            isAbleAttack = true;
            posTarget.y += highTower;
        }

        // Written even when nothing was found; in that case the previous posTarget stays.
        characterController.infoParameter.posTarget = posTarget;
        return isAbleAttack;
    }

    protected virtual bool IsAbleAttackSpecial()
    {
        //Check Enemy
        float dist = DIS_MAX;
        bool isAbleAttack = false;
        //Not avaible skill special
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
            return isAbleAttack;
        //Else
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController temp = characterController.playerControllerOther.listCharacter[i];
            //Only Enemy Ground Because Player can't attack when Enemy fly
            if (!temp.infoParameter.isMoveGroud) continue;
            if (IsOvercomming(characterController, temp)) continue;

            // Unlike the short-range check, this uses the centre-to-centre x distance and ignores
            // rangerBody.
            dist = (characterController.mtrans.position.x - temp.mtrans.position.x);
            dist = Mathf.Abs(dist);
            if (dist > characterController.infoParameter.rangerAttackSpecial || dist > distMin) continue; // > dist attack Special
            
            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = temp.publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            isAbleAttack = true;


        }

        //Check Tower;
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackSpecial)
        {
            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.towerControllerOther.mtrans.position;
            posTarget.y += highTower;
            characterController.infoParameter.posTarget = posTarget;
            isAbleAttack = true;
        }

        return isAbleAttack;

    }


    /// <summary>
    /// Sets distInterpolateAttack to 0 for a still target, or to distInterpolateAttackDefault for a
    /// moving one, then gives it a sign. It is positive when other lies on the enemy tower's side
    /// of mine and negative otherwise. For example, directionTower -1, mine.x 2, other.x 5 and
    /// other moving gives +1.
    /// </summary>
    public virtual void GetDistInterpolate(BaseCharacterController mine, BaseCharacterController other)
    {
        if (!other.stateParameter.isMove)
        {
            distInterpolateAttack = 0;
        }
        else
        {
            distInterpolateAttack = distInterpolateAttackDefault;
        }

        if (mine.directionTower == -1)
        {
            if (mine.mtrans.position.x < other.mtrans.position.x)
            {
                distInterpolateAttack = Mathf.Abs(distInterpolateAttack);

            }
            else
            {
                distInterpolateAttack = Mathf.Abs(distInterpolateAttack) * -1;

            }

        }
        else
        {
            if (mine.mtrans.position.x > other.mtrans.position.x)
            {
                distInterpolateAttack = Mathf.Abs(distInterpolateAttack);

            }
            else
            {
                distInterpolateAttack = Mathf.Abs(distInterpolateAttack) * -1;

            }

        }
    }

    public float GetDistTwoCharacter(BaseCharacterController mine, BaseCharacterController other)
    {
        float distDefault = 0f;
        // Measures to the near edge of other, using its rangerBody as a half-width. For example,
        // mine.x 0, other.x 3 and rangerBody 0.5 give |0 - 2.5| = 2.5; with mine.x 5 instead the
        // result is |5 - 3.5| = 1.5.
        if (mine.mtrans.position.x < other.mtrans.position.x)
        {
            distDefault = mine.mtrans.position.x - (other.mtrans.position.x - other.publicInfo.rangerBody);

        }
        else
        {
            distDefault = mine.mtrans.position.x - (other.mtrans.position.x + other.publicInfo.rangerBody);
        }

        distDefault =  Mathf.Abs(distDefault);

        return distDefault;
    }

    public virtual float GetPosXAttackTower(BaseCharacterController controller, float posXTower)
    {
        // Offsets the point toward the character's side. With the tower at x 10 and the character
        // at 2 this gives 9.3; with the character at 12 it gives 10.7.
        float dist = 0.7f;
        float posInterPolate = 0;
        if (posXTower > controller.mtrans.position.x)
        {
            posInterPolate = posXTower - dist;
        }
        else
        {
            posInterPolate = posXTower + dist;
        }
        return posInterPolate;
    }

    /// <summary>
    /// True when other is already behind mine. directionTower -1 means the enemy tower has the
    /// larger x, so an enemy with a smaller x has been passed; directionTower 1 mirrors this.
    /// </summary>
    public bool IsOvercomming(BaseCharacterController mine, BaseCharacterController other)
    {
        bool overcomming = false;
        if (mine.directionTower == -1)
        {
            if (mine.mtrans.position.x > other.mtrans.position.x)
            {
                overcomming = true;
            }

        }
        else
        {
            if (mine.mtrans.position.x < other.mtrans.position.x)
            {
                overcomming = true;
            }

        }
        return overcomming;
    }
}
