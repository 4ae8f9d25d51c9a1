/*
 * Runs the centaur's attacks. Long attacks spawn a pooled ArrowCentaur when the animation event
 * fires. The special attack is a charge: AttackSpecial loops attack3_1 and sets isChaseS3, and
 * each UpdateState then calls MoveS3. MoveS3 moves forward and pushes ground enemies until the
 * centaur has travelled rangerMove, reached the enemy tower or met an enemy that resists
 * knockback. Then attack3_2 plays once and a countdown runs for its length, while the animation
 * event triggers AttackSpecialEnforce for area damage. The centaur's own isResistingKnockBlack
 * stays true during the charge and is cleared by AttackSpecialEnforce or EndState.
 */
using System.Collections.Generic;
using Spine;
using UnityEngine;

public class AttackCentaureState : AttackCharacterState 
{
    private CentaurController			centaurController;
    private Vector3 					posFire 						= 	new Vector3(0f, 0f, 0f);
    /// đuổi theo kẻ dịch
    private string						aniS31							=	"attack3_1";
    /// kết thúc s3
    private string						aniS32							=	"attack3_2";
    private Vector3 					posStart 						= 	new Vector3(0f, 0f, 0f);
    private Vector3 					tempVector 						= 	new Vector3(0f, 0f, 0f);
    private Vector2 					tempVector2 						= 	new Vector2(0f, 0f);
	private bool 						isChaseS3						= 	false;
    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
        centaurController		=	(CentaurController)characterController;
    }
    public override void UpdateState()
    {
        base.UpdateState();
        MoveS3();
    }
    public override void	AttackLong()
	{
		base.AttackLong();
	}
    ///  xử lý đâm trong animation attack
	protected override void AttackLongEnforce()
	{
		/// trường hợp ở đây là s2
		ArrowCentaur  	bullet	=	(ArrowCentaur)ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
		posFire					=	characterController.aniController.GetPosBoneAttack();
        bullet.mTrans.rotation  =   characterController.aniController.GetRotation();
		tempVector				=	characterController.infoParameter.posTarget	- posFire;
        // Vector2.Angle is unsigned, from 0 to 180, so it gives the slope but not the side, and
        // ArrowCentaur sets the horizontal sign from direction. Example: offset (-3, 1) gives
        // about 161.6 degrees, and offset (3, -1) gives about 18.4, whose sine is positive.
        float engleShow             =   Vector2.Angle(tempVector,  Vector2.right);
		// The arrow's range is rangerAttackLong, measured along x from posFire.
		bullet.StartFireWithEngleAndSpeed( posFire, characterController.direction, engleShow, centaurController.speedArrowS2, 
                                            characterController, characterController.infoParameter.damageLong, characterController.infoParameter.rangerAttackLong);
	}
    public override void	AttackSpecial()
	{
		// chuyển động trạng thái s3
		characterController.aniController.PlayAnim(aniS31, true);
		// MoveS3 compares the distance from posStart against rangerMove.
		posStart				=	characterController.mtrans.position;
        isChaseS3               =   true;
        characterController.ActiveFxSkillSpecialAvaiable(false);
        // While this is true, this centaur blocks enemy chargers, because IsResistanceEnemy checks
        // this flag on the other side's characters.
        characterController.stateParameter.isResistingKnockBlack      =   true;
	}
    // Xử lý đuổi theo động vật và xử lý sát thương
    private float               tempSpeed;
    private void MoveS3()
    {
        if(!isChaseS3)
        {
            return;
        }
        tempVector			=       characterController.mtrans.position;
        // When a resisting enemy is in the push zone, the centaur stays still this frame and
        // nobody is pushed; the end check below then stops the charge.
        if(IsResistanceEnemy())
        {
            tempSpeed       =       0f;
        }
        else
        {
            tempSpeed       =       centaurController.speedMoveS3;
            KnockBackCharacterOther();
        }
        // Direction -1 moves toward +x and any other value toward -x, which is the same side
        // IsZoneAffectKnockBack examines.
        if(characterController.direction == -1)
        {
            tempVector.x	+=  tempSpeed	 * Time.deltaTime;
        }
        else
        {
            tempVector.x	-=  tempSpeed	 * Time.deltaTime;
        }
        characterController.mtrans.position = tempVector;
        // Example: with rangerMove 2 and speedMoveS3 2 at 60 frames per second, each step is about
        // 0.033, so the charge ends after about one second unless the tower or a resisting enemy
        // stops it earlier.
        if(Mathf.Abs(tempVector.x - posStart.x) > centaurController.rangerMove ||  IsLimitedTower() || IsResistanceEnemy())
        {
            isChaseS3										=	false;
            characterController.aniController.PlayAnim(aniS32, false);
            // The length of attack3_2 is read on the first stop and reused afterwards; any running
            // ieAttack is stopped first, so only one countdown is active.
            if(timeAttackSpecial							==	TIME_NOT_SET)
            {
                timeAttackSpecial							=	characterController.aniController.GetTimeAniCurrent();
            }
            if(ieAttack != null)
            {
                StopCoroutine(ieAttack);
            }
            ieAttack										=	CountDownEndAniAttack(Yielders.Get(timeAttackSpecial));
            StartCoroutine(ieAttack);
        }
    }
    /// kiểm Tra giới hạn còn lại
    private bool IsLimitedTower()
    {
        // Returns true when the gap to the enemy tower, on the side set by directionTower, is
        // below rangerAttackShort. Example: tower at x 10, centaur at 8.5, short range 2 and
        // directionTower -1 give a gap of 1.5, so the charge stops.
        if(characterController.directionTower == -1)
        {
            float tempX					=	characterController.towerControllerOther.mtrans.position.x - characterController.mtrans.position.x;
            if(tempX < characterController.infoParameter.rangerAttackShort)
            {
                return true;
            }
        }
        else
        {
            float tempX					=	-characterController.towerControllerOther.mtrans.position.x + characterController.mtrans.position.x;
            if(tempX < characterController.infoParameter.rangerAttackShort)
            {
                return true;
            }
        }
        return false;
    }
    /// co nhung con quai khong bị đẩy lui, thi thoat luon
    private bool IsResistanceEnemy()
    {
        // The first enemy that has isResistingKnockBlack set and stands in the push zone makes
        // this return true.
        List<BaseCharacterController> listCharacterter      =   characterController.playerControllerOther.listCharacter;
        for(int i=0; i<listCharacterter.Count; i++)
        {
            if(listCharacterter[i].stateParameter.isResistingKnockBlack)
            {
                if(IsZoneAffectKnockBack(characterController, listCharacterter[i]))
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// Kiểm tra xem kẻ địch có trong phạm vi đẩy thì thôi
    private bool IsZoneAffectKnockBack(BaseCharacterController mine, BaseCharacterController thier)
    {
        float dist      =   0f;
        // Only GROUND enemies can be pushed, and they must be in front of mine, between 0 and
        // rangerAttackSpecial along x on the side given by mine.direction.
        if(thier.dataCharacter.typeMoveCharacter != TypeMoveCharacter.GROUND)
        {
            return false;
        }
        if(mine.direction == -1)
        {
            dist						=	thier.mtrans.position.x - mine.mtrans.position.x;
            if(dist < 0f || dist > characterController.infoParameter.rangerAttackSpecial)
            {
                return false;
            }
        }
        else
        {
            dist						=	-thier.mtrans.position.x + mine.mtrans.position.x;
            if(dist < 0f || dist > characterController.infoParameter.rangerAttackSpecial)
            {
                return false;
            }
        }
        return true;
    }
    //  xử lý sát thuơng quet lên người bắn về phía sau
    private void KnockBackCharacterOther()
    {
        // Each frame, every enemy in the zone is pushed by deltaTime times the charge speed, plus
        // the enemy's own speed when it is moving. Example: deltaTime 0.02, speedMoveS3 2 and
        // enemy speed 1 give 0.06.
        float distKnockBlack		        =	0f;
        float speedOther                    =   0f;
        List<BaseCharacterController> listCharacterter      =   characterController.playerControllerOther.listCharacter;
        for(int i=0; i<listCharacterter.Count; i++)
        {
           /// kiểm tra đang bay hay ở dưới đất
            if(IsZoneAffectKnockBack(characterController, listCharacterter[i]))
            {
                if(listCharacterter[i].stateParameter.isMove)
                {
                    speedOther          =   listCharacterter[i].infoParameter.speed;
                }
                else
                {
                    speedOther          =   0f;
                }
                distKnockBlack		=	Time.deltaTime * (centaurController.speedMoveS3 + speedOther);
                // The sign passed to KnockedBack comes from the enemy's direction: 1 for direction
                // -1 and -1 otherwise.
                if(listCharacterter[i].direction == -1)
                {
                    listCharacterter[i].characterBehaviorController.KnockedBack(distKnockBlack, 1) ;
                }
                else
                {
                    listCharacterter[i].characterBehaviorController.KnockedBack(distKnockBlack, -1) ;
                }
            }
            
        }
    }
    protected override void AttackSpecialEnforce()
    {
        // Collects every collider on layerAttack inside rangeBoxAttack1 centred on pointAttack1,
        // at any depth. Characters of another player and towers whose idTower differs from
        // idPlayer each lose damageSpecial.
        arrayColliderEnemy				=	Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position, 
        characterController.publicInfo.rangeBoxAttack1, 0f, (int)characterController.publicInfo.layerAttack, Mathf.NegativeInfinity, Mathf.Infinity);
        for(int i= 0; i< arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController enemy = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if(enemy != null)
            {
                if(characterController.idPlayer != enemy.idPlayer)
                {
                    enemy.AddHP(-characterController.infoParameter.damageSpecial);
                }    
            }
            TowerController tower = arrayColliderEnemy[i].GetComponent<TowerController>();
            if(tower != null)
            {
                if(tower.idTower != characterController.idPlayer)
                {
                    tower.AddHp(-characterController.infoParameter.damageSpecial);
                }
            }
        }
        // The hit ends this centaur's knock-back resistance, so enemy chargers are no longer
        // blocked by it.
        characterController.stateParameter.isResistingKnockBlack      =   false;
    }
    //  them du lieu skill tan cong
	protected override void HandleEventAni( TrackEntry entry, Spine.Event e  )
	{

		// The attack event runs the enforce method for the current typeAttack, and the repeat
		// event runs a further short hit, so one animation can hit more than once.
		if(e.Data.Name == nameAttack)
		{
			switch (typeAttack)
			{
				case (int)TypeAttack.ATTACK_SHORT:
					 AttackShortEnforce();
					break;
				case (int)TypeAttack.ATTACK_LONG:
					 AttackLongEnforce();
					break;
				case (int)TypeAttack.ATTACK_SPECIAL:
					 AttackSpecialEnforce();
					break;
				default:
					FunctionHelper.ShowDebugColorRed("Oke vao event" ,  typeAttack);
				break;
			}
		}
		else if(e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK2)
		{
			AttackShortEnforce();
		}
	}

    public override void EndState()
    {
        base.EndState();
        // This also clears the resistance when the state ends before AttackSpecialEnforce has run.
        characterController.stateParameter.isResistingKnockBlack      =   false;
    }
}
