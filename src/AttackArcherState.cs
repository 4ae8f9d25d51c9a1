/*
 * Archer version of the attack state. Short attacks hit what is inside a box near the character,
 * long attacks fire a pooled arrow in a straight line, and special attacks fire up to three arcing
 * arrows, one per animation event. Every attack's damage turns critical from star 4 upward.
 */
using UnityEngine;
using Spine;


public class AttackArcherState : AttackCharacterState
{

    Vector3 posFire = new Vector3(0, 0, 0);
    /// <summary>
    /// Level shot speed, and the special shot's base speed and angle in degrees.
    /// </summary>
    float speedS1 = 13f, speedSpecial = 7.5f;
    float engleS1, engleSpecial = 60;
    private int starCritical = 4;


    float tempSpeed, detalSpeed;
    /// <summary>
    /// Per-volley steps for the special shot. They keep their default 0, so all three volleys leave
    /// at speed 7.5 and 60 degrees.
    /// </summary>
    float tempEngle, detalEngel;
    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
    }

    /// <summary>
    /// Characters of another player and every tower in the box take GetDamageS1 damage.
    /// </summary>
    protected override void AttackShortEnforce()
    {
        arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position,
                                                                characterController.publicInfo.rangeBoxAttack1, 0, 
                                                                (int)characterController.publicInfo.layerAttack);


        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController baseController = arrayColliderEnemy[i].gameObject.GetComponent<BaseCharacterController>();
            if (baseController != null && characterController.idPlayer != baseController.idPlayer)
            {
                baseController.AddHP(- GetDamageS1(starCritical));

            }

            TowerController towerController = arrayColliderEnemy[i].gameObject.GetComponent<TowerController>();
            if (towerController != null)
            {
                towerController.AddHp(- GetDamageS1( starCritical));
            } 

        }
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.ARCHER_S1_SOUND);
    }

    public override void AttackLong()
    {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.ARCHER_S2_SOUND);
    }


    protected override void AttackLongEnforce()
    {
        // The pool returns the weapon for this character id, and the cast requires it to be a
        // WeaponArcherController.
        WeaponArcherController weapon = (WeaponArcherController)ObjectPoolManager.instance.
            SpawnWeapon(characterController.idCharacter);



        posFire = characterController.aniController.GetPosBoneAttack();
        weapon.mTrans.rotation = characterController.aniController.GetRotation();
        // engleS1 keeps its default 0, so the arrow leaves level: cos 0 = 1 and sin 0 = 0 give a
        // velocity of 13 along x.
        weapon.FireS2(posFire, characterController.direction, engleS1, speedS1, characterController, GetDamageS2(starCritical));
    }


    public override void AttackSpecial()
    {
        base.AttackSpecial();

        AudioAssistant.Shot(StringHelper.ARCHER_S3_SOUND);
    }


    protected override void AttackSpecialEnforce()
    {
        BaseWeaponController weapon =
                    ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);


        posFire = characterController.aniController.GetPosBoneAttack();
        weapon.mTrans.rotation = characterController.aniController.GetRotation();

        // A gravity scale of 1, together with the dynamic body set in StartFireWithEngleAndSpeed,
        // makes the special arrow arc.
        weapon.rig2d.gravityScale = 1;
        weapon.StartFireWithEngleAndSpeed(posFire, characterController.direction, tempEngle, tempSpeed,characterController ,GetDamageS3(starCritical));
      
    }

    /// <summary>
    /// Base Init subscribes this virtual method, so this override receives the events; it adds the
    /// two repeat events that fire the extra special volleys.
    /// </summary>
    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
    {

        if (e.Data.Name == nameAttack)
        {

            switch (typeAttack)
            {

                case (int)TypeAttack.ATTACK_SHORT:
                    {
                        AttackShortEnforce();
                        break;
                    }
                case (int)TypeAttack.ATTACK_LONG:
                    {
                        AttackLongEnforce();
                        break;
                    }
                case (int)TypeAttack.ATTACK_SPECIAL:
                    {

                        // tempSpeed and tempEngle must be set before AttackSpecialEnforce runs,
                        // because it reads them.
                        tempSpeed = speedSpecial;
                        tempEngle = engleSpecial;
                        AttackSpecialEnforce();
                        break;
                    }
                default:
                    {
                        FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
                        break;
                    }

            }

        } else
        if (e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK2)
        {

            // Second volley: one step slower and one step steeper than the first.
            tempSpeed = speedSpecial - detalSpeed;
            tempEngle = engleSpecial + detalEngel;

            AttackSpecialEnforce();
        } else
           if (e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            // Third volley: two steps away from the base values.
            tempSpeed = speedSpecial - 2*detalSpeed;
            tempEngle = engleSpecial + 2*detalEngel;

            AttackSpecialEnforce();

        }
    }

}
