/*
 * Carries out the sky mage's attacks when its animation raises events. The short attack damages
 * every opposing character and every tower found in an overlap box at pointAttack1, and an extra
 * repeat event in the animation deals that hit again. The special attack switches on the mage's
 * weapon collider with damage from GetDamageS3, and a finish event switches it off. The damage for
 * both attacks is computed with starCritical.
 */
using UnityEngine;

public class AttackSkyMageState : AttackCharacterState
{
    private int starCritical = 2;
    private int starActivePasiSS = 4;
    private const int rateActivePasiveSS = 10;

    /// <summary>
    /// Cached on the first special attack from the SkyMageController that owns this state.
    /// </summary>
    private WeaponSkyMageController weaponSkyMageController;

    public AttackSkyMageState()
    {
    }

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.SKY_MAGE_S1_SOUND);
    }
    protected override void AttackShortEnforce()
    {
        // Box at pointAttack1 with size rangeBoxAttack1, rotation 0, on layerAttack and at every
        // depth.
        this.arrayColliderEnemy = Physics2D.OverlapBoxAll(this.characterController.publicInfo.pointAttack1.position, this.characterController.publicInfo.rangeBoxAttack1,
         0, this.characterController.publicInfo.layerAttack, Mathf.NegativeInfinity, Mathf.Infinity);

        BaseCharacterController aEnemy;
        TowerController tower;
        // The damage is computed once per hit and applied to every matching collider in the box.
        float damage = GetDamageS1(starCritical);
        for (int i = 0; i < this.arrayColliderEnemy.Length; i++)
        {
            aEnemy = this.arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (aEnemy != null && characterController.idPlayer != aEnemy.idPlayer)
            {
                aEnemy.AddHP(-damage);
            }

            // Any collider that carries a TowerController takes the same damage.
            tower = this.arrayColliderEnemy[i].GetComponent<TowerController>();
            if (tower != null)
            {
                tower.AddHp(-damage);
            }
        }
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.SKY_MAGE_S2_SOUND);
        
    }

    protected override void AttackSpecialEnforce()
    {
        if (weaponSkyMageController == null)
        {
            // The cast requires the owning controller to be a SkyMageController; the weapon
            // reference is then reused by later attacks.
            SkyMageController temp = (SkyMageController)characterController;
            weaponSkyMageController = temp.weaponController;
        }
        
        weaponSkyMageController.Fire(GetDamageS3(starCritical));
    }

    protected override void HandleEventAni(Spine.TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name == nameAttack)
        {
            // typeAttack is held as an int and matched against the enum's int values.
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
            // Each repeat event raised by the attack animation deals one more short hit, so a
            // single animation can hit several times.
            AttackShortEnforce();
        }
        else if (e.data.name == StringHelper.EVENT_FINISH_ATTACK3)
        {
            // Closes the collider opened by AttackSpecialEnforce; weaponSkyMageController is only
            // set there, so a special attack must have run before this event is handled.
            this.weaponSkyMageController.EndFire();
        }
    }
}
