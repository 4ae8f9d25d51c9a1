/*
 * Runs the wolf knight's melee attacks. Animation events deal damage through an overlap box at the
 * attack point. The short strike hurts characters and towers, knocks characters back and steps the
 * knight forward. The special sets a flag that UpdateState turns into forward velocity each frame,
 * until a coroutine started in AttackSpecial clears it after timeAttackSpecial. Repeat events hit
 * the box again with special damage and a stronger knock-back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;

public class AttackWolfKnightState : AttackCharacterState
{

	/// <summary>
	/// Distance the knight advances after each short strike; it is also the knock-back given to
	/// each character hit.
	/// </summary>
	float distaceS1 = 0.2f;
	/// <summary>
	/// Knock-back applied by each repeat hit of the special.
	/// </summary>
	float disKnockBackS3 = 0.5f;
	Vector3 tempVelocity = new Vector3(0, 0, 0);
	/// <summary>
	/// Set by the special's attack event and cleared by EndSkillSpecial or EndState. While it is
	/// true, the knight is pushed forward on every update.
	/// </summary>
	bool isMoveSkillSpecial;
	/// <summary>
	/// Kept so that EndState can stop the pending timer.
	/// </summary>
	IEnumerator ieEndSkill;
	TowerController towerControllerOther;
	public override void UpdateState()
	{
		base.UpdateState();
		MoveSkillSpecial();
	}

	
	public override void AttackShort()
	{
		base.AttackShort();
		AudioAssistant.Shot(StringHelper.WOFT_KNIGHT_S1_SOUND);
	}

	protected override void AttackShortEnforce()
	{
		// Everything overlapping the box on the attack layer is collected, and each character or
		// tower found in it takes damage.
		arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, (int)characterController.publicInfo.layerAttack);
		for (int i = 0; i < arrayColliderEnemy.Length; i++)
		{
			BaseCharacterController cEnermy = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
			// Only characters of another player take damage and knock-back.
			if (cEnermy != null && characterController.idPlayer != cEnermy.idPlayer)
			{
				cEnermy.AddHP(-characterController.infoParameter.damageShort);
				cEnermy.characterBehaviorController.KnockedBack(distaceS1, characterController.direction);

			}
			// Tower hits carry no player check, unlike character hits.
			TowerController tower = arrayColliderEnemy[i].GetComponent<TowerController>();
			if (tower != null)
			{
				tower.AddHp(-characterController.infoParameter.damageShort);
			}
		}
		// The forward step is skipped when the enemy tower, or a blocking character, is within
		// reach.
		if (IsStopByTower() || IsStopByCharacterCounter())
		{
			return;
		}
		Vector3 pos = characterController.mtrans.position;
		// Facing -1 moves the knight toward larger x and facing 1 toward smaller x, the same front
		// side the decide class uses.
		if (characterController.direction == -1)
		{
			pos.x += distaceS1;
		}
		else
		{
			pos.x -= distaceS1;
		}
		characterController.mtrans.position = pos;
	}

	public override void AttackSpecial()
	{
		base.AttackSpecial();
		// The timer starts when the special begins. The charge therefore lasts from the attack
		// event until timeAttackSpecial after this call.
		ieEndSkill = EndSkillSpecial();
		StartCoroutine(ieEndSkill);
		AudioAssistant.Shot(StringHelper.WOFT_KNIGHT_S2_SOUND);
	}
	protected override void AttackSpecialEnforce()
	{
		base.AttackSpecialEnforce();		
		isMoveSkillSpecial = true;
		
	}

	void MoveSkillSpecial()
	{
		if (!isMoveSkillSpecial)
		{
			return;
		}
		if (IsStopByTower() || IsStopByCharacterCounter())
		{
				return;
		}
		// Velocity is overwritten on every update while charging, and y is always set to 0.
		// Example: speed 3 while facing -1 gives a velocity of (3, 0, 0).
		if (characterController.direction == -1)
		{
			tempVelocity.x = characterController.infoParameter.speed;
		}
		else
		{
			tempVelocity.x = -characterController.infoParameter.speed;
		}
		characterController.rig2d.velocity = tempVelocity;	
	}

	/// <summary>
	/// Waits timeAttackSpecial seconds, then ends the charge.
	/// </summary>
	IEnumerator EndSkillSpecial()
	{

		yield return Yielders.Get(timeAttackSpecial);
		isMoveSkillSpecial = false;
		FunctionHelper.ShowDebugColorRed("Skill Special ket thuc");

	}

	void AttackRepeate()
	{
		FunctionHelper.ShowDebugColorRed("Lấy dúng pos vị trí tấn công để làm tâm box");	
		// Uses the same box as the short strike, with special damage and the larger knock-back. It
		// does not move the knight.
		arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, (int)characterController.publicInfo.layerAttack);
		for (int i = 0; i < arrayColliderEnemy.Length; i++)
		{
			BaseCharacterController cEnermy = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
			if (cEnermy != null && characterController.idPlayer != cEnermy.idPlayer)
			{
				cEnermy.AddHP(-characterController.infoParameter.damageSpecial);

				cEnermy.characterBehaviorController.KnockedBack(disKnockBackS3, characterController.direction);
			}

			TowerController tower = arrayColliderEnemy[i].GetComponent<TowerController>();
			if (tower != null)
			{
				tower.AddHp(-characterController.infoParameter.damageSpecial);
			}
		}
	}

	protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
	{
		

		// The attack event fires the strike for the current type. Either repeat event name runs
		// AttackRepeate.
		if (e.Data.Name == nameAttack)
		{
			switch (typeAttack)
			{
				case ConstantBase.ATTACK_SHORT:
					AttackShortEnforce();
					break;
				case ConstantBase.ATTACK_LONG:
					AttackLongEnforce();
					break;
				case ConstantBase.ATTACK_SPECIAL:
					AttackSpecialEnforce();
					break;
				default:
					FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
					break;

			}
		}
		else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK2 ||
		   e.data.name == StringHelper.EVENT_REPEAT_ATTACK3)
		{
			AttackRepeate();
		}
	}

	/// <summary>
	/// Stops the pending timer and clears the flag, so no charge carries into the next state.
	/// </summary>
	public override void EndState()
	{
		base.EndState();
		if (ieEndSkill != null)
		{
			StopCoroutine(ieEndSkill);
		}
		isMoveSkillSpecial = false;
	}

	/// <summary>
	/// Measures the distance to the point that GetPosAttackTower places 0.7 before the tower.
	/// Example: with the tower at x 10 and the knight at 6, the point is 9.3 and the distance 3.3,
	/// which stops the knight only if its short range exceeds 3.3.
	/// </summary>
	bool IsStopByTower()
	{
		float distance =  characterController.mtrans.position.x - GetPosAttackTower(characterController,characterController.towerControllerOther.mtrans.position.x);
		distance = Mathf.Abs(distance);
		if (distance < characterController.infoParameter.rangerAttackShort)
		{
			return true;
		}
		return false;
	}

	bool IsStopByCharacterCounter()
	{
		float dist = 0f;
		for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
		{
			BaseCharacterController cCon = characterController.playerControllerOther.listCharacter[i];
			// An enemy flagged isResistance within the special range blocks movement. So does a
			// Dragon within that range whose isReduceDamage is set.
			if (cCon.dataCharacter.isResistance && Mathf.Abs(cCon.mtrans.position.x - characterController.mtrans.position.x) < characterController.infoParameter.rangerAttackSpecial)
			{
				return true;
			}
			if(cCon.idCharacter == (int)IDHeroes.Dragon)
			{
				dist = characterController.playerControllerOther.listCharacter[i].mtrans.position.x - characterController.mtrans.position.x;
				dist = Mathf.Abs(dist);
				if(dist < characterController.infoParameter.rangerAttackSpecial && characterController.playerControllerOther.listCharacter[i].stateParameter.isReduceDamage)
				{
					return true;
				}
 			}
		}
		return false;
	}

	/// <summary>
	/// Returns the x 0.7 short of the tower on the controller's side. When the x values are equal,
	/// it returns the tower x plus 0.7.
	/// </summary>
	float GetPosAttackTower(BaseCharacterController controller, float posXTower)
	{
		float distaceCollider = 0.7f;
		float posTarget = 0f;
		if (posXTower > controller.mtrans.position.x)
		{
			posTarget = posXTower - distaceCollider;
		}
		else
		{
			posTarget = posXTower + distaceCollider;
		}
		return posTarget;
	}


}
