/*
 * Attack state for a character whose short attack fires one pooled projectile from each spawn
 * transform held by the controller's FxS3StaticController, and whose special attack places a
 * pooled area weapon at the character's own position. The public Attack methods play a sound and
 * defer to the base state, which starts the animation. The projectiles and the weapon are created
 * later, in the Enforce methods, when the animation raises an event named nameAttack and
 * HandleEventAni dispatches on typeAttack. AttackShortEnforce reads the controller cast that
 * AttackShort caches, so that cached field must be set before the short-attack event arrives.
 */
using UnityEngine;

public class AttackFrozenKingState : AttackCharacterState
{
    FrozenKingController frozenKingController;

    private const string EVENT_END_SKILL = "end_attack";
    readonly Vector3 tempVector = new Vector3(0, 0, 0);
    readonly Vector2 posBlockIce = new Vector3(0, 0, 0);

    float timeAttackAgain = 0.2f;
    float timeDisableWeaponS1 = 1.3f;
    float speedWeaponS1 = 0.25f;

    //Override
    #region

    public AttackFrozenKingState()
    {

    }
    #endregion

    //Attack Short
    #region
    public override void AttackShort()
    {
        // The cast is cached on first use, and AttackShortEnforce reads it through objFxS3Static.
        if (frozenKingController == null)
        {
            frozenKingController = (FrozenKingController)characterController;
        }
        base.AttackShort();

        //Audio
        AudioAssistant.Shot(StringHelper.KING_FROZEN_S1_SOUND);
    }

    protected override void AttackShortEnforce()
    {
        // numberFx is copied from the transform list count in FxS3StaticController.Init, so an
        // empty list, or a controller whose Init has not run, spawns no projectiles.
        for (int i = 0; i < frozenKingController.objFxS3Static.numberFx; i++)
        {
            GameObject temp = ObjectPoolManager.instance.SpawnObjInGame(TYPE_OBJ_IN_GAME.WEAPON_S2_KING_FROZEN,SceneGameController.instance.dataController.dataResourceIngame);
            WeaponS2KingFrozenController weaponS2KingFrozenController = temp.GetComponent<WeaponS2KingFrozenController>();

            // On a reused pooled object this returns at once, because
            // WeaponS2KingFrozenController.InitConstant exits when isInit is already true.
            weaponS2KingFrozenController.InitConstant((int)TYPE_OBJ_IN_GAME.WEAPON_S2_KING_FROZEN);
            weaponS2KingFrozenController.mTrans.position = frozenKingController.objFxS3Static.listTransFX[i].position;

            // Activation has to come before Fire, because the projectile's OnEnable turns its
            // collider off and Fire turns it back on.
            temp.SetActive(true);
            // Each projectile starts at its own spawn transform and flies to the shared target
            // position. speedWeaponS1 is the distance it moves per frame, not per second.
            weaponS2KingFrozenController.Fire(characterController.infoParameter.posTarget, speedWeaponS1, characterController.infoParameter.damageShort, characterController.direction, characterController);
        }
    }

    #endregion

    //Attack Special
    #region
    public override void AttackSpecial()
    {
        base.AttackSpecial();

        //Sound
        AudioAssistant.Shot(StringHelper.KING_FROZEN_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        // The pool lookup is keyed by the character id, and the result is cast to the area weapon
        // type.
        WeaponS3KingFrozenController weaponS3KingFrozenController = (WeaponS3KingFrozenController)ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        weaponS3KingFrozenController.mGameObj.SetActive(true);
        // The weapon deactivates itself after timeDisableWeaponS1 (1.3 s). Its collider only turns
        // on 0.4 s after Fire.
        weaponS3KingFrozenController.Fire(timeDisableWeaponS1, characterController.mtrans.position, characterController.direction, characterController.infoParameter.damageSpecial, characterController);
    }
    #endregion
    public override void UpdateTime()
    {
    }

    //Handle Event Ani
    #region

    protected override void HandleEventAni(Spine.TrackEntry entry, Spine.Event e)
    {
        // Events whose name is neither nameAttack nor end_attack are ignored, and end_attack does
        // nothing here.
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
                    break;
            }
        }
        else if (e.data.Name == EVENT_END_SKILL)
        {

        }
    }
    #endregion

    //End State
    #region

    public override void EndState()
    {
        base.EndState();
        // Stops the coroutines this state started, so none of them runs after the state has ended.
        StopAllCoroutines();
    }
    #endregion
}
