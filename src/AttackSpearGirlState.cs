using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;

/// <summary>
/// Carries out the spear girl's attacks. StartState stops the body and sets up an attack: a pending
/// special-skill request forces the special attack and starts its cooldown, otherwise the decided
/// typeAttack is used after SetDirection. The animation's attack event then runs the matching
/// Enforce method: the short attack damages opposing characters and towers in an overlap box, the
/// long attack throws one pooled spear, and the special attack schedules three spears with random
/// extra angles, rising speeds and short delays.
/// </summary>
public class AttackSpearGirlState : AttackCharacterState
{
    private const int NUMBER_SPEAR = 3;
    /// <summary>
    /// Scratch field reused for the bone position a throw starts from.
    /// </summary>
    private Vector3 posFire = new Vector3(0, 0, 0);

    private float ENGLE_FISRT = 15;
    private const int ADD_ENGLE_MAX = 20;
    private const int ADD_MIN_ENGLE = 10;

    /// <summary>
    /// Launch speed of the first special spear; recomputed by each special attack.
    /// </summary>
    private float speedFirst = 8;
    private const float ADD_SPEED = 1;

    private float gravity = 18.6f;

    private float speedS2 = 10;
    private float engleS2 = 10;
    /// <summary>
    /// Delays in seconds; each special spear picks one of them at random, so two spears can share a
    /// delay.
    /// </summary>
    private float[] timeDelayWeapon = new float[NUMBER_SPEAR] { 0.1f, 0, 0.15f };
    private Vector3 tempVector3 = new Vector3(0,0,0);

    /// <summary>
    /// Height difference passed to LaunchSpeed for the special throw.
    /// </summary>
    private float distYTarget = 1.5f;

    public AttackSpearGirlState()
    {
    }

    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
    }

    public override void StartState()
    {
        // EndState is called before the new attack is set up, so re-entering the state first ends
        // the previous one.
        EndState();
        characterController.rig2d.velocity = Vector2.zero;
        SetupAttack();
    }

    public override void SetupAttack()
    {
        typeAttack = (int)this.characterController.infoParameter.typeAttack;

        // A pending special request overrides the decided type and skips SetDirection, so the
        // special fires in the current facing.
        if (characterController.stateParameter.isRequestActiveSkillSpecial == true)
        {
            FunctionHelper.ShowDebugColorRed("Thuc thi skill");
            typeAttack = (int)TypeAttack.ATTACK_SPECIAL;
        }
        else
        {
            SetDirection();
        }
        // Any other value matches no case, so nothing is started and isDoingAttack is left as it
        // was.
        switch (typeAttack)
        {
            case (int)TypeAttack.ATTACK_SHORT:
                characterController.stateParameter.isDoingAttack = true;
                AttackShort();
                break;
            case (int)TypeAttack.ATTACK_LONG:
                characterController.stateParameter.isDoingAttack = true;
                AttackLong();
                break;
            case (int)TypeAttack.ATTACK_SPECIAL:
                characterController.stateParameter.isDoingAttack = true;
                AttackSpecial();
                // The request and the ready flag are cleared only after AttackSpecial has started,
                // so the special cannot be picked again until isAbleSkillSpecial is set once more.
                characterController.stateParameter.isRequestActiveSkillSpecial = false;
                characterController.stateParameter.isAbleSkillSpecial = false;
                characterController.StartCountDownSkillSpecial();
                break;
        }
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.SPEAR_S1_SOUND);
    }

    protected override void AttackShortEnforce()
    {
        // attack range
        arrayColliderEnemy = Physics2D.OverlapBoxAll(this.characterController.publicInfo.pointAttack1.position, this.characterController.publicInfo.rangeBoxAttack1,
         0, this.characterController.publicInfo.layerAttack, Mathf.NegativeInfinity, Mathf.Infinity);

        BaseCharacterController aEnemy;
        TowerController tower;
        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            aEnemy = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            // Characters of the own player are skipped; every collider with a TowerController
            // takes damageShort.
            if (aEnemy != null && characterController.idPlayer != aEnemy.idPlayer)
            {
                FunctionHelper.ShowDebugColor("Enemy Danh dc oke");

                aEnemy.AddHP(-characterController.infoParameter.damageShort);
            }

            tower = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (tower != null)
            {
                tower.AddHp(-characterController.infoParameter.damageShort);
            }
        }
    }

    public override void AttackLong()
    {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.SPEAR_S2_SOUND);
    }

    protected override void AttackLongEnforce()
    {
        var bullet = ObjectPoolManager.instance.SpawnWeapon(this.characterController.idCharacter);
        bullet.isSkillSpecial = false;
        posFire = characterController.aniController.GetPosBoneAttack();
        // The spear takes the attack bone's rotation and is fired from the bone at a fixed angle
        // of 10 and speed of 10.
        bullet.mTrans.rotation = characterController.aniController.GetRotation();
        bullet.StartFireWithEngleAndSpeed(posFire, this.characterController.direction, engleS2, speedS2, 
        this.characterController, this.characterController.infoParameter.damageLong);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.SPEAR_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        base.AttackSpecialEnforce();

        float engle = ENGLE_FISRT;
        float speed = speedFirst;

        // speedFirst comes from the special range, a height of 1.5, gravity 18.6 and 15 degrees in
        // radians; the speed and engle locals set above are overwritten in the loop before use.
        speedFirst = LaunchSpeed(characterController.infoParameter.rangerAttackSpecial, 
        distYTarget, gravity, 15f * Mathf.Deg2Rad);
        for (int i = 0; i < NUMBER_SPEAR; i++)
        {
            // random engle add
            engle = UnityEngine.Random.Range(ADD_MIN_ENGLE, ADD_ENGLE_MAX);
            // The int overload of Random.Range returns 10 to 19; spear i gets 15 + i × that value,
            // e.g. draws of 12 and 17 give angles 15, 27 and 49 for i = 0, 1, 2.
            engle = ENGLE_FISRT + i * engle;

            // Speeds rise by 1 per spear: S, S + 1 and S + 2.
            speed = speedFirst + i * ADD_SPEED;

            posFire = this.characterController.aniController.GetPosBoneAttack();
            // Index 0 to 2, matching the three entries of timeDelayWeapon.
            int index = UnityEngine.Random.Range(0, 3);
            // Position and direction are captured now, so each spear starts where the bone was at
            // the event, not where it is when its delay ends.
            StartCoroutine(IESpawnWeapon(timeDelayWeapon[index], posFire, this.characterController.direction, engle, speed));
        }
    }

    private IEnumerator IESpawnWeapon(float timeDelay, Vector3 pos, int dir, float inputEngle, float inputSpeed)
    {
        yield return Yielders.Get(timeDelay);
        var weapon = ObjectPoolManager.instance.SpawnWeapon(this.characterController.idCharacter);
        // Set on every spawn because the long attack draws from the same pool by idCharacter and
        // sets this flag to false.
        weapon.isSkillSpecial = true;
        posFire = this.characterController.aniController.GetPosBoneAttack();
        weapon.mTrans.rotation = characterController.aniController.GetRotation();
        weapon.StartFireWithEngleAndSpeed(pos, dir, inputEngle, inputSpeed, 
        this.characterController, this.characterController.infoParameter.damageSpecial);
    }

    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
    {
        // Only the event named nameAttack triggers an attack; other events are ignored.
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
    }
}
