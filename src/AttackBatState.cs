/*
 * Plays the bat's attacks: each override runs the base attack logic and then plays its sound,
 * while the long and special shots each spawn a pooled weapon for this character's id at the
 * animation's attack bone and fire it at a fixed angle and speed with the matching damage value.
 */
using UnityEngine;

public class AttackBatState : AttackCharacterState {
    
    // Fire weapon
    private Vector3 posFire = new Vector3(0, 0, 0);

    // engle tốt nhất nên bắn 330f
    private float engleS1 = 330f;

    // engle tốt nhất nên bắn 270f
    private float engleS3 = 270f;
    private float speedS1 = 7.5f;
    private float speedS3 = 7.5f;
    

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.BAT_S1_SOUND);
    }


    public override void AttackLong()
    {

        base.AttackLong();
        AudioAssistant.Shot(StringHelper.BAT_S2_SOUND);
    }

    protected override void AttackLongEnforce()
    {
        // The bone position is read on every shot, so the projectile starts wherever the attack
        // bone currently is.
        posFire = characterController.aniController.GetPosBoneAttack();
        // Tao bullet
        BaseWeaponController m_weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);

        m_weapon.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleS1, speedS1, characterController, characterController.infoParameter.damageLong);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.BAT_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        posFire = characterController.aniController.GetPosBoneAttack();
        // Tao bullet
        BaseWeaponController m_weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);

        m_weapon.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleS3, speedS1, characterController, characterController.infoParameter.damageSpecial);
    }
}
