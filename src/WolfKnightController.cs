/*
 * Sets up the wolf knight and overrides how it takes damage. AddHP ignores changes while never-die
 * is on and scales incoming damage by rateReduceDamage. It then updates the hp bar and plays hurt
 * feedback. At zero hp, a knight of star 4 gets one revival per activation before it dies.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Spine.Unity;


public class WolfKnightController : BaseCharacterController
{
	bool isActiveSkillReborn = false;
	/// <summary>
	/// Only a knight whose star is exactly 4 can revive.
	/// </summary>
	int starSkillReborn = 4;
	public override void InitFisrt()
	{
		isInitFirst = true;
		infoParameter = new CharacterInfoParameter();
		stateParameter = new CharacterStateParameter();
		stateController = mGameObj.AddComponent<WolfKnightStateController>();
		stateController.InitConstant(this);
	}

	public override void AddHP(float quantity)
	{
		if (stateParameter.isNeverDie)
		{
			return;
		}
		
		if (infoParameter.rateReduceDamage > 0 && quantity < 0)
		{
			// Example: a rateReduceDamage of 0.25 turns -40 into -30. Healing is never reduced.
			quantity -= quantity * infoParameter.rateReduceDamage;
		}
		infoParameter.hp += quantity;
		publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);
		// The hurt animation and sound play only if the hit leaves the knight alive.
		if (quantity < 0 && infoParameter.hp >0)
		{
			aniController.SetHurt();
			SetSoundHurt();
		}
		if (infoParameter.hp <= 0)
		{
			ActiveRebornSkill();
		}
		
	}

	public override void SetSoundHurt()
	{
		AudioAssistant.Shot(StringHelper.BEATEN_METAL);
	}

	void ActiveRebornSkill()
	{
		if (!isActiveSkillReborn && infoParameter.star == starSkillReborn)
		{
			// Revived hp is the percentage of hpMax given by GetRateUpSkillPassive; for example,
			// 50 restores half of hpMax.
			infoParameter.hp = infoParameter.hpMax * (GetRateUpSkillPassive(starSkillReborn) / 100f);
			publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);
			isActiveSkillReborn = true;
		}
		else
		{
			characterBehaviorController.SetDie();
			SetSoundDie();
		}
		
	}

	public override void SetSoundDie()
	{
		AudioAssistant.Shot(StringHelper.WOFT_KNIGHT_DIE_SOUND);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		// Clears the used revival on disable, so the next activation can revive again.
		isActiveSkillReborn = false;
	}
}
