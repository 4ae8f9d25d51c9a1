	/*
	 * Chooses the centaur's attack and aim point and writes both into infoParameter. IsAbleAttack
	 * first tries the special attack. It then scans enemy characters for the nearest one in range,
	 * using the short attack for ground units and the long attack for the others. Finally, the
	 * enemy tower wins if it is even closer and inside short range. distMin carries the best
	 * distance through both methods, so IsAbleAttack resets it before calling IsAbleAttackSpecial.
	 */
	using UnityEngine;
public class AttackCentaurDecide : AttackCharacterDecide  
{
   
    // Quái vật
    private CentaurController				centaurController;
    /// <summary>
    /// Non-ground targets nearer than this are skipped for the long attack; for example, a flyer at
    /// 1.5 is ignored even when it is inside rangerAttackLong.
    /// </summary>
    private float distMinS2					=	2f;
    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
        centaurController				=	(CentaurController)controller;
    }
    protected override bool IsAbleAttack()
    {
        float dist			=	DIS_MAX;
        bool isAbleAttacK	=	false;
        distMin				=	dist;
		if(IsAbleAttackSpecial())
		{
			isAbleAttacK					=	true;
			return isAbleAttacK;
		}
        // An enemy is accepted only if it is within its attack's range and nearer than distMin, so
        // after the loop posTarget and typeAttack belong to the closest valid enemy; enemies for
        // which IsOvercomming is true are skipped.
        for(int i=0; i< characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController   temp			=	characterController.playerControllerOther.listCharacter[i];
            if(IsOvercomming(characterController, temp))
            {
                continue;
            }
            dist				=	GetDistTwoCharacter(characterController, temp);
            if(temp.infoParameter.isMoveGroud)
            {
                if(dist > characterController.infoParameter.rangerAttackShort || dist > distMin)
                {
                    continue;
                }
                characterController.infoParameter.typeAttack		=	TypeAttack.ATTACK_SHORT;
            }
            else
            {
                if(dist > characterController.infoParameter.rangerAttackLong || dist > distMin || dist < distMinS2)
                {
                    continue;
                }
                characterController.infoParameter.typeAttack		=	TypeAttack.ATTACK_LONG;
            }
            distMin				=	dist;
            posTarget			=	characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            isAbleAttacK		=	true;
        }
        // The tower distance is measured to the x returned by GetPosXAttackTower, not to the
        // tower's centre, and the tower replaces a character target only when it is strictly
        // closer.
        dist					=	characterController.mtrans.position.x	-  GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist					=	Mathf.Abs(dist);
        if(dist < distMin && dist < characterController.infoParameter.rangerAttackShort)
        {
            characterController.infoParameter.typeAttack	=	TypeAttack.ATTACK_SHORT;
            distMin				=	dist;
            posTarget			=	characterController.towerControllerOther.mtrans.position;
            isAbleAttacK		=	true;
            // highTower raises the aim point above the tower's base position.
            posTarget.y			+=	highTower;
        }
        // This is written even when nothing was found, in which case the previous posTarget is
        // kept.
        characterController.infoParameter.posTarget		=	posTarget;

        return isAbleAttacK;
    }

    protected override bool IsAbleAttackSpecial()
    {
        float dist			=	DIS_MAX;
        bool isAbleAttacK	=	false;
        // The special attack needs the skill to be ready and auto attack to be on. It picks the
        // nearest ground enemy by horizontal distance within rangerAttackSpecial; non-ground
        // enemies never qualify.
        if(!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return isAbleAttacK;
        }
        for(int i=0; i< characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController   temp			=	characterController.playerControllerOther.listCharacter[i];
            //  nếu nó là trên  trời  thì thôi
            if(!temp.infoParameter.isMoveGroud)
            {
                continue;
            }
            if(IsOvercomming(characterController, temp))
            {
                continue;
            }
            dist				=	characterController.mtrans.position.x	- temp.mtrans.position.x;
            dist				=	Mathf.Abs(dist);
            if(dist > characterController.infoParameter.rangerAttackSpecial || dist > distMin)
            {
                continue;
            }
            distMin				=	dist;
            characterController.infoParameter.typeAttack		=	TypeAttack.ATTACK_SPECIAL;
            posTarget			=	temp.publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget			=	posTarget;
            isAbleAttacK		=	true;
        }
        return isAbleAttacK;
    }
}
