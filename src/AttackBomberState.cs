/*
 * Fires the bomber's pooled weapon when the Spine animation raises attack events. Short and
 * special shots spawn a weapon at the attack bone with the same angle and speed and differ only in
 * damage. Each repeat event fires one more special shot.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Spine;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AttackBomberState : AttackCharacterState
{
	/// <summary>
	/// Reused on every shot to hold the bone position.
	/// </summary>
	Vector3 tempVector3 = new Vector3(0, 0, 0);

	float engle = 10;
	float speed = 5;
	  
  
	protected override void AttackShortEnforce()
	{
		tempVector3 = characterController.aniController.GetPosBoneAttack();
		BaseWeaponController weapon =  ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
		// The weapon is placed at the bone before launch, as well as being given that position as
		// an argument.
		weapon.mTrans.position = tempVector3;
		weapon.StartFireWithEngleAndSpeed(tempVector3, characterController.direction, engle, speed, characterController, characterController.infoParameter.damageShort);
	}

	protected  override void AttackSpecialEnforce()
	{
		 FireSpecial();
	}

	void FireSpecial()
	{
		tempVector3 = characterController.aniController.GetPosBoneAttack();
		BaseWeaponController weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
		weapon.mTrans.position = tempVector3;
		weapon.StartFireWithEngleAndSpeed(tempVector3, characterController.direction, engle, speed, characterController, characterController.infoParameter.damageSpecial);
	}
	/// <summary>
	/// Both repeat event names call FireSpecial. A special animation that raises the attack event
	/// and both repeat events therefore releases three bombs, all carrying special damage.
	/// </summary>
	protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
	{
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
		}else if(e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK2 || e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK3)
		{
			FireSpecial();
		}
	}
}
