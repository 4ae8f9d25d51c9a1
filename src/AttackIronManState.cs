/*
 * Attack state whose short and long attacks play a sound and defer to the base state, with
 * long-attack events spawning rockets from the attack bone. The special attack is a dash sequence.
 * AttackSpecial computes a destination, saves the start position, and starts a coroutine that
 * waits out the current animation, then sets isMoveToTarget. UpdateState moves the character
 * toward posTarget each call. On arrival it plays the hit animation, applies area damage, and
 * after that animation's length sets isMoveToNormal. The character then walks back to posNormal,
 * and EndStateSpecial schedules the base end-of-attack countdown. EndState clears both movement
 * flags.
 */
using System.Collections;
using Spine;
using UnityEngine;

public class AttackIronManState : AttackCharacterState
{
    AniController aniController;

    /// <summary>
    /// These flags drive the per-frame movement in UpdateState. The coroutines set them, and
    /// arrival or EndState clears them.
    /// </summary>
    bool isMoveToTarget, isMoveToNormal;

    IronManController ironManController;

    /// <summary>
    /// Offset from the target's x at which the dash stops, so the character ends up in front of the
    /// target rather than on top of it.
    /// </summary>
    float rangerColliderS3 = 1.5f;

    //param
    string aniPreMoveTargetS3 = "attack4";
    string aniAttackS3 = "attack5";

    string aniPreMoveNormal = "attack6";
    string aniEndMoveNormal = "attack7";

    /// <summary>
    /// Each of these animation events applies the special area damage again in HandleEventAni.
    /// </summary>
    string eventAttackS31 = "s3_repeat1";
    string eventAttackS32 = "s3_repeat2";
    string eventAttackS33 = "s3_repeat3";
    string eventAttackS34 = "s3_repeat4";
    string eventAttackS35 = "s3_repeat5";

    Vector3 tempVector3 = new Vector3(0,0,0);
    /// <summary>
    /// Destination of the dash, filled in by GetPosTarGet.
    /// </summary>
    Vector3 posTarget = new Vector3(0, 0, 0);

    /// <summary>
    /// Distance moved per UpdateState call, used for both the dash out and the return.
    /// </summary>
    float speedS3 = 0.22f;
    float speedS2 = 7f;

    float distAttack = 1.5f;

    /// <summary>
    /// Position saved when the special attack starts. The return trip ends here.
    /// </summary>
    Vector3 posNormal = new Vector3(0, 0, 0);

    //override
    #region
    public AttackIronManState()
    {

    }

    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
        // The animation controller is cached for the bone lookups and animation timing used below.
        aniController = characterController.aniController;
    }

    public override void UpdateState()
    {
        // The base update runs first. Each move call does nothing unless its flag is set.
        base.UpdateState();

        //Move To Target
        MoveToTarget();

        MoveToNormal();
    }
    #endregion
    //Attack Short
    #region
    public override void AttackShort()
    {
        //Audio
        AudioAssistant.Shot(StringHelper.IRON_MAN_S1_SOUND);

        base.AttackShort();
    }
    #endregion
    //Attack Long

    public override void AttackLong()
    {
        //Audio
        AudioAssistant.Shot(StringHelper.IRON_MAN_S2_SOUND);

        base.AttackLong();
    }
    protected override void AttackLongEnforce()
    {
        // The rocket starts from the animation's attack bone position.
        Vector3 posBone = aniController.GetPosBoneAttack();
        // The rocket is taken from the scene pool reached through the player controller, keyed by
        // the character id.
        RocketIronMan rocketIronMan = (RocketIronMan)characterController.playerController.sceneManager.poolManager.SpawnWeapon(characterController.idCharacter);
        rocketIronMan.FireTarget(characterController, posBone, speedS2);
    }
    #region
    
    #endregion

    //Hàm thực hiện attack S3
    #region

    //hàm attack vào nếu được tấn công

    //GetPosTarget
    //IEnumerator Pre Move to target bắt đầu pha di chuyển về phía mục tiêu và tấn công
    //kết thúc tấn công sẽ gọi hàm Pre Move To normal vị trí ban đầu
    //Di chuyển về vị trí ban đầu
    //end State

    public override void AttackSpecial()
    {
        //Audio
        AudioAssistant.Shot(StringHelper.IRON_MAN_S3_SOUND);

        characterController.aniController.SetAniAttackSpecial();

        GetPosTarGet();

        StartCoroutine(PreMoveToTarget(aniController.GetTimeAniCurrent()));
        // The flags are cleared after StartCoroutine without undoing the coroutine's later set,
        // because the coroutine yields before it touches isMoveToTarget.
        isMoveToNormal = false;
        isMoveToTarget = false;

        //Save pos
        posNormal = characterController.mtrans.position;
        characterController.ActiveFxSkillSpecialAvaiable(false);
    }

    //Hàm này cho phép Attack vào mục tiêu
    protected override void AttackSpecialEnforce()
    {
        if (ironManController == null)
        {
            ironManController = (IronManController)characterController;
        }

        // Collects every collider on layerAttack inside a box of size rangerBoxS3, centered at
        // transPosS3 with no rotation, across all depths.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(ironManController.transPosS3.position, ironManController.rangerBoxS3, 0, characterController.publicInfo.layerAttack, float.NegativeInfinity, float.PositiveInfinity);

        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController tempCharacter = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (tempCharacter != null)
            {
                // Characters that belong to the same player are not damaged.
                if (characterController.idPlayer != tempCharacter.idPlayer)
                {
                    tempCharacter.AddHP(-characterController.infoParameter.damageSpecial);
                }
            }

            TowerController tempTower = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (tempTower != null)
            {
                tempTower.AddHp(-characterController.infoParameter.damageSpecial);
            }
        }
    }

    IEnumerator PreMoveToTarget(float timeAni)
    {
        // Waits the length of the previous animation before the dash begins.
        yield return Yielders.Get(timeAni);
        aniController.PlayAnim(aniPreMoveTargetS3, false);
        isMoveToTarget = true;
    }

    //Move to enemy or tower
    void MoveToTarget()
    {
        if (!isMoveToTarget )
        {
            return;
        }

        // Moves at most speedS3 per call. For example, a 2-unit gap takes about 10 calls.
        tempVector3 = Vector3.MoveTowards(characterController.mtrans.position, posTarget, speedS3);
        characterController.mtrans.position = tempVector3;

        // Arrival is judged on x alone, within 0.01 units.
        if(Mathf.Abs(characterController.mtrans.position.x - posTarget.x) < 0.01f)
        {
            isMoveToTarget = false;
            aniController.PlayAnim(aniAttackS3, false);
            // Damage is applied once on arrival. The s3_repeat events of the attack animation can
            // apply it again.
            AttackSpecialEnforce();

            // This is read after PlayAnim, so it is the length of the attack animation.
            float timeAniAttackS3 = aniController.GetTimeAniCurrent();
            StartCoroutine(PreMoveToNormal(timeAniAttackS3));
        }
    }

    IEnumerator PreMoveToNormal(float timeAni)
    {
        yield return Yielders.Get(timeAni);
        aniController.PlayAnim(aniPreMoveNormal, false);
        isMoveToNormal = true;
    }

    void MoveToNormal()
    {
        if (!isMoveToNormal)
        {
            return;
        }

        tempVector3 = Vector3.MoveTowards(characterController.mtrans.position, posNormal, speedS3);
        characterController.mtrans.position = tempVector3;

        // Arrival back home is also judged on x within 0.01.
        if (Mathf.Abs(characterController.mtrans.position.x - posNormal.x) < 0.01f)
        {
            isMoveToNormal = false;
            EndStateSpecial();
        }
    }

    void EndStateSpecial()
    {
        // Any earlier countdown is stopped so only one end-of-attack countdown runs.
        if (ieAttack != null)
        {
            StopCoroutine(ieAttack);
        }

        // Zero wait: the base countdown starts on the next coroutine step.
        ieAttack = CountDownEndAniAttack(Yielders.Get(0));

        StartCoroutine(ieAttack);


    }

    //Get PosTarget
    void GetPosTarGet()
    {
        posTarget = characterController.infoParameter.posTarget;

        // A player-requested special dashes a fixed distance toward the enemy tower. An automatic
        // one dashes toward the chosen objTarget.
        if (isPlayerRequestS3)
        {
            GetPosTargetRequest();
        }
        else
        {
            GetPosTargetAuto();
        }
    }

    

    //Lấy pos target call from script request
    void GetPosTargetRequest()
    {
        // Starts from the current position and moves rangerAttackSpecial toward the enemy tower,
        // clamped to rangerColliderS3 short of the tower. For example, at x 0 with range 4 and the
        // tower at 3, directionTower -1 gives 3 - 1.5 = 1.5.
        posTarget = characterController.mtrans.position;

        if (characterController.directionTower == -1)
        {
            posTarget.x += characterController.infoParameter.rangerAttackSpecial;
            if (posTarget.x > characterController.towerControllerOther.mtrans.position.x - rangerColliderS3)
            {
                posTarget.x = characterController.towerControllerOther.mtrans.position.x - rangerColliderS3;
            }
        }
        else
        {
            posTarget.x -= characterController.infoParameter.rangerAttackSpecial;
            if (posTarget.x < characterController.towerControllerOther.mtrans.position.x + rangerColliderS3)
            {
                posTarget.x = characterController.towerControllerOther.mtrans.position.x + rangerColliderS3;
            }
        }
    }   

    //Lấy pos target auto
    void GetPosTargetAuto()
    {
        posTarget = characterController.mtrans.position;

        try
        {
            // If objTarget is a character, this cast throws and the catch falls through to the
            // character branch. A null objTarget casts to null and is skipped.
            TowerController tower = (TowerController)characterController.infoParameter.objTarget;
            if (tower != null)
            {
                FunctionHelper.ShowDebugColorRed("Target Tower");
                posTarget = tower.mtrans.position;
                if (characterController.directionTower == -1)
                {
                    posTarget.x = tower.mtrans.position.x - rangerColliderS3;
                    // If the stop point is behind the character, it stays where it is instead of
                    // dashing backward.
                    if (posTarget.x < characterController.mtrans.position.x)
                    {
                        posTarget = characterController.mtrans.position;
                    }
                }
                else
                {
                    posTarget.x = tower.mtrans.position.x + rangerColliderS3;
                    if (posTarget.x > characterController.mtrans.position.x)
                    {
                        posTarget = characterController.mtrans.position;
                    }
                }
                // The early return keeps the character branch from running for a tower target.
                return;
            }
        }
        catch
        {
            FunctionHelper.ShowDebugColorRed("Not Exist");
        }

        try
        {
            BaseCharacterController characterTarget = (BaseCharacterController)characterController.infoParameter.objTarget;
            
            if (characterTarget != null)
            {
                float valueOverMap;

                // A moving target gets one extra unit of margin. For example, with directionTower
                // -1, a moving target at x 6 gives 6 - 1.5 - 1 = 3.5.
                if (characterTarget.stateParameter.isMove)
                {
                    valueOverMap = 1;
                }
                else
                {
                    valueOverMap = 0;
                }

                if (characterController.directionTower == -1)
                {
                    posTarget.x = characterTarget.mtrans.position.x - rangerColliderS3 - valueOverMap;
                    // The same rule applies as for towers: a stop point behind the character
                    // becomes no movement.
                    if (posTarget.x < characterController.mtrans.position.x)
                    {
                        posTarget = characterController.mtrans.position;
                    }
                }
                else
                {
                    posTarget.x = characterTarget.mtrans.position.x + rangerColliderS3 + valueOverMap;
                    if (posTarget.x > characterController.mtrans.position.x)
                    {
                        posTarget = characterController.mtrans.position;
                    }
                }
            }
        }
        catch
        {
            FunctionHelper.ShowDebugColorRed("Not Exist");
        }
    }
    #endregion

    //Handle Event Ani
    #region
    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
    {
        // The nameAttack event dispatches on typeAttack. The repeat events fire extra rockets, and
        // the s3_repeat events reapply the area damage.
        if (e.Data.Name == nameAttack )
        {
            switch (typeAttack)
            {
                case (int)TypeAttack.ATTACK_SHORT:
                    AttackShortEnforce();
                    break;
                    //Attack Long 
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
        else if(e.data.name == StringHelper.EVENT_REPEAT_ATTACK2 || 
                e.data.name == StringHelper.EVENT_REPEAT_ATTACK3 || 
                e.data.name == StringHelper.EVENT_REPEAT_ATTACK4) 
        {
            AttackLongEnforce();
        }
        else if(e.data.name == eventAttackS31 || e.data.name == eventAttackS32
            || e.data.name == eventAttackS33 || e.data.name == eventAttackS34
            || e.data.name == eventAttackS35 )
        {
            AttackSpecialEnforce();
        }
    }
    #endregion

    #region

    public override void EndState()
    {
        base.EndState();

        // Clearing both flags stops any dash or return that is still moving when the state ends.
        isMoveToNormal = false;
        isMoveToTarget = false;
    }
    #endregion
}
