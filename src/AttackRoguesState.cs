/*
 * Gives the rogue its attack sounds and a special that throws two pooled daggers at the same 65°
 * angle. The launch speed is derived from the special range and gravity, and the second dagger is
 * slower by detalSpeed.
 */
using UnityEngine;

public class AttackRoguesState : AttackCharacterState
{
    /// <summary>
    /// Recomputed on every special hit, so this initial value is replaced.
    /// </summary>
    private float speedWeapon = 7;
    private float engleWeapon = 65;
    private float gravity = 9.8f;
    private float detalSpeed = 0.5f;
    public AttackRoguesState()
    {
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.ROGUE_S1_SOUND);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.ROGUE_S3_SOUND);
    }


    protected override void AttackSpecialEnforce()
    {
        // The speed comes from the desired range, the angle and gravity, so the first dagger is
        // aimed to land at rangerAttackSpecial.
        speedWeapon = GetSpeedWithDistAndAngle(characterController.infoParameter.rangerAttackSpecial, engleWeapon, gravity);
        BaseWeaponController tempWeaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        tempWeaponController.StartFireWithEngleAndSpeed(characterController.aniController.GetPosBoneAttack(), characterController.direction, engleWeapon, speedWeapon, characterController, characterController.infoParameter.damageSpecial);
        tempWeaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        // At the same angle, the 0.5 lower speed gives the second dagger a different arc from the
        // first.
        tempWeaponController.StartFireWithEngleAndSpeed(characterController.aniController.GetPosBoneAttack(), characterController.direction, engleWeapon, speedWeapon - detalSpeed, characterController, characterController.infoParameter.damageSpecial);
    }





}
