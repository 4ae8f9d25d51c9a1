/*
 * Drives the arcane mage's attacks by firing pooled projectiles. The public Attack methods call
 * the base and play a sound. The shots themselves happen in HandleEventAni: the Spine attack event
 * fires according to the current attack type, and the two repeat events fire the second and third
 * special shots. Each shot spawns a weapon for this character's id at the attack bone and launches
 * it with an angle, a speed and the matching damage.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Spine;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AttackArcaneMageState : AttackCharacterState
{

	/// <summary>
	/// Launch angle and speed shared by the short and long attacks. The special shots use the same
	/// speed but their own angles.
	/// </summary>
	float engleS1 = 330;
	float speedS1 = 4;
	Vector3 posFire = new Vector3(0, 0, 0);
	int numberFire = 3;
	/// <summary>
	/// Angles of the three special shots: index 0 on the attack event, 1 on the second repeat
	/// event, 2 on the third.
	/// </summary>
	int[] engleFireSkillSpecial = new int[] { 330, 345, 315 };
	public override void Init(BaseCharacterController controller)
	{
		base.Init(controller);
	}

	public override void AttackShort()
	{
		base.AttackShort();
		AudioAssistant.Shot(StringHelper.ARCANEMAGE_S1_SOUND);
	}

	protected override void AttackShortEnforce()
    {
		// The bone position is read when the event fires, so the shot leaves from wherever the
		// animation currently places the attack bone.
		posFire = characterController.aniController.GetPosBoneAttack();
		BaseWeaponController Weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);

		Weapon.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleS1, speedS1, characterController, characterController.infoParameter.damageShort);
	}

	public override void AttackLong()
	{
		base.AttackLong();
		AudioAssistant.Shot(StringHelper.ARCANEMAGE_S1_SOUND);
	}

	protected override void AttackLongEnforce()
	{
		// Same shot as the short attack, except that it carries damageLong.
		BaseWeaponController Weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
		posFire = characterController.aniController.GetPosBoneAttack();
		Weapon.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleS1, speedS1, characterController, characterController.infoParameter.damageLong);
	}

	public override void AttackSpecial()
	{
		base.AttackSpecial();
		AudioAssistant.Shot(StringHelper.ARCANEMAGE_S3_SOUND);
	}

	protected override void AttackSpecialEnforce()
	{
		FunctionHelper.ShowDebugColorRed("Attack Special1");
		// Only the first of the three special shots is fired here; the other two wait for the
		// repeat animation events.
		BaseWeaponController Weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
		posFire = characterController.aniController.GetPosBoneAttack();
		Weapon.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleFireSkillSpecial[0], speedS1, characterController, characterController.infoParameter.damageSpecial);
	}

	void AttackRepeatTow()
	{
		FunctionHelper.ShowDebugColorRed("Attack Special2");
		BaseWeaponController Weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
		posFire = characterController.aniController.GetPosBoneAttack();
		Weapon.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleFireSkillSpecial[1], speedS1, characterController, characterController.infoParameter.damageSpecial);
	}

	void AttackRepeatThree()
	{
		FunctionHelper.ShowDebugColorRed("Attack Special3");
		BaseWeaponController Weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
		posFire = characterController.aniController.GetPosBoneAttack();
		Weapon.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleFireSkillSpecial[2], speedS1, characterController, characterController.infoParameter.damageSpecial);
	}
	/// <summary>
	/// Event names are matched in order and the attack event is checked first. typeAttack chooses
	/// which damage value the shot carries, and an unknown type fires nothing.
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
                    break;

            }
        }else if(e.data.name == StringHelper.EVENT_REPEAT_ATTACK2)
        {
            AttackRepeatTow();
        }else if(e.data.name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            AttackRepeatThree();
        }
    }
}
