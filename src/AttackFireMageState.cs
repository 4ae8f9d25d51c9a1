/*
 * Runs the fire mage's attack state. A short hit launches one pooled fireball at engleFire[0] with
 * short damage. A special hit launches one or two fireballs marked as special, each at its own
 * angle, with damage from GetDamageS3. Spine events trigger the hits, and the repeat-attack2 and
 * repeat-attack3 events each fire another special volley.
 */
using UnityEngine;
using Spine;
using Event = Spine.Event;

/// <summary>
/// attack state of mage
/// </summary>
public class AttackFireMageState : AttackCharacterState
{
    private const int NUMBER_FIRE_PASSIVE = 2;
    private const int NUMBER_FIRE_NORMAL = 1;
    /// <summary>
    /// Percent-style chance for the two-fireball special, checked only at star starActivePasiSS or
    /// above.
    /// </summary>
    private const int rateActivePasiveSS = 10;
    /// <summary>
    /// Passed to GetDamageS3 for every special fireball.
    /// </summary>
    private int starCritical = 2;
    private int starActivePasiSS = 4;

    private Vector3 posFire = new Vector3(0, 0, 0);
    /// <summary>
    /// number fire skill special
    /// </summary>
    private int numberFire = NUMBER_FIRE_NORMAL;
    /// <summary>
    /// Launch angle for each fireball index. It holds two entries, which matches the largest
    /// numberFire (NUMBER_FIRE_PASSIVE).
    /// </summary>
    private int[] engleFire = new int[] { 330, 310 };
    private float speed = 7.0f;

    public AttackFireMageState()
    {

    }

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
    }
    /// <summary>
    /// attack short
    /// </summary>
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.FIRE_MAGE_S1_SOUND);
    }

    protected override void AttackShortEnforce()
    {
        posFire = characterController.aniController.GetPosBoneAttack();
        BaseWeaponController ballWeapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        // Set on every shot, because BallFireMage checks this flag before applying knockback.
        ballWeapon.isSkillSpecial = false;
        ballWeapon.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleFire[0], speed, characterController, characterController.infoParameter.damageShort);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.FIRE_MAGE_S3_SOUND);
    }

    /// <summary>
    /// gererator fire special skill
    /// </summary>
    protected override void AttackSpecialEnforce()
    {
        posFire = characterController.aniController.GetPosBoneAttack();
        // The fireball count is rolled again for every volley, including repeat events.
        SetNumberFire();
        for (int i = 0; i < numberFire; i++)
        {
            BaseWeaponController ballWeapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
            ballWeapon.isSkillSpecial = true;
            ballWeapon.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleFire[i], speed, characterController, GetDamageS3(starCritical));
        }
    }

    private void SetNumberFire()
    {
        // Range(0, 101) yields 0 to 100, so below 10 matches 10 of 101 values, about 9.9%, and
        // only at star 4 or higher.
        if (characterController.infoParameter.star >= starActivePasiSS && UnityEngine.Random.Range(0, 101) < rateActivePasiveSS)
        {
            numberFire = NUMBER_FIRE_PASSIVE;
        }
        else {
            numberFire = NUMBER_FIRE_NORMAL;
        }
    }

    /// <summary>
    /// handle event ani spine
    /// </summary>
    /// <param name="entry"></param>
    /// <param name="e"></param>
    protected override void HandleEventAni(TrackEntry entry, Event e)
    {
        if (e.Data.Name == nameAttack)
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
                    FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
                    break;
            }
        }
        else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK2)
        {
            // The repeat events fire a full special volley again with a fresh count roll.
            AttackSpecialEnforce();
        }
        else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            AttackSpecialEnforce();
        }

    }

}
