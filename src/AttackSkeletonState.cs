/*
 * Carries out the skeleton's three attacks, adding its own sound to each base attack. The long and
 * special attacks throw pooled weapons in an arc whose launch speed comes from
 * GetSpeedWithDistAndAngle, using the attack range, a fixed 65-degree angle and a gravity value of
 * 9.8. Several weapons are thrown per attack, each 0.5 slower than the one before, so they spread
 * out along the path.
 */
using UnityEngine;
using Spine.Unity;

public class AttackSkeletonState : AttackCharacterState
{
    private float speedWeapon = 7f;
    private float engleWeapon = 65f;
    private float detalOffset = 0.5f;
    private float gravity = 9.8f;
    /// <summary>
    /// Weapons per long attack; with a computed speed S the two throws use S and S − 0.5.
    /// </summary>
    private int numberAttackLong = 2;
    /// <summary>
    /// Weapons per special attack; the three throws use S, S − 0.5 and S − 1.
    /// </summary>
    private int numberAttackSpecial = 3;

    public AttackSkeletonState()
    {
    }

    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.SKELETON_S1_SOUND);
    }

    public override void AttackLong()
    {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.SKELETON_S2_SOUND);
    }

    protected override void AttackLongEnforce()
    {
        float dist = this.characterController.infoParameter.rangerAttackLong;
        // speedWeapon is recomputed from the long range on every long attack, so its initial value
        // of 7 is not used by this method.
        speedWeapon = GetSpeedWithDistAndAngle(dist, engleWeapon, gravity);
        for (int i = 0; i < numberAttackLong; i++)
        {
            var bullet = ObjectPoolManager.instance.SpawnWeapon(this.characterController.idCharacter);
            bullet.StartFireWithEngleAndSpeed(this.characterController.aniController.GetPosBoneAttack(), 
            this.characterController.direction, engleWeapon, speedWeapon - i * detalOffset,
            this.characterController, this.characterController.infoParameter.damageLong);
        }
        
    }

    public override void AttackSpecial()
    {
        // Here the sound plays before base.AttackSpecial, whereas the short and long attacks play
        // theirs after the base call.
        AudioAssistant.Shot(StringHelper.SKELETON_S3_SOUND);
        base.AttackSpecial();
        
    }

    protected override void AttackSpecialEnforce()
    {
        BaseWeaponController bullet;
        float dist = this.characterController.infoParameter.rangerAttackSpecial;
        // Uses the special range, so the special throws are tuned to a different distance than the
        // long ones.
        speedWeapon = GetSpeedWithDistAndAngle(dist, engleWeapon, gravity);
        for (int i = 0; i < numberAttackSpecial; i++)
        {
            bullet = ObjectPoolManager.instance.SpawnWeapon(this.characterController.idCharacter);
            bullet.StartFireWithEngleAndSpeed(this.characterController.aniController.GetPosBoneAttack(), 
            this.characterController.direction, engleWeapon, speedWeapon - i * detalOffset,
            this.characterController, this.characterController.infoParameter.damageSpecial);
        }
    }

}
