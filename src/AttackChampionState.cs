/*
 * Runs the champion's attack state. A short attack plays one of two clips at random. The special
 * skill deals box-shaped damage to enemy characters and towers, and adds a jump: the rigidbody
 * moves horizontally toward a target while the health bar and collider follow the body bone
 * vertically. HandleEventAni reacts to Spine animation events that set hit timing, repeated
 * special hits, jump start and end, and the prepare effect. The jump events use the animation
 * controller, health bar and collider that AttackSpecial caches on its first call. UpdateState
 * moves the body each frame while the jump flags are on, and EndState clears those flags.
 */
using System;
using UnityEngine;
using Spine;
using Event = Spine.Event;

/// <summary>
/// hanlde state attack of champion
/// </summary>
public class AttackChampionState : AttackCharacterState
{
    private float speedWeapon = 12.0f;
    private float engleWeapon;
    /// <summary>
    /// Centre of the special damage box, taken from pointByHit on each hit.
    /// </summary>
    private Vector3 posAttackSpecial = new Vector3(0, 0, 0);
    private bool isMoveVerticalBody;
    /// <summary>
    /// Size of the special damage box: x is fixed to rangerTakeDamageS3 and y comes from
    /// rangeBoxAttack1.
    /// </summary>
    private Vector2 rangerBoxSpecial = new Vector3(0, 0);
    /// <summary>
    /// Magnitude of the horizontal jump speed. SetupMoveHorizontal recomputes it so the move covers
    /// the target distance in timeAniJump seconds.
    /// </summary>
    private float speedMoveS3 = 1;
    /// <summary>
    /// Width of the special damage box. Reduced by 0.5, it is also the gap kept from the enemy
    /// tower when aiming the jump.
    /// </summary>
    private float rangerTakeDamageS3 = 2.0f;
    private bool isMoveHorizontal;
    /// <summary>
    /// Jump duration in seconds, used only to derive speedMoveS3.
    /// </summary>
    private float timeAniJump = 1.0f;
    private AniController aniController;
    private ChampionController champion;
    private Transform transHp;
    private Vector3 posHP = new Vector3(0, 0, 0);
    private Vector2 offsetBox = new Vector2(0, 0);
    private BoxCollider2D boxCollider;
    /// <summary>
    /// Body bone position when the jump starts. It seeds oldPosBoneBody so that the first frame's
    /// delta is zero.
    /// </summary>
    private Vector3 posBoneBodyStart = new Vector3(0, 0, 0);
    /// <summary>
    /// Body bone position from the previous frame, so that only the per-frame change is applied to
    /// the health bar and collider.
    /// </summary>
    private Vector3 oldPosBoneBody = new Vector3(0, 0, 0);
    /// <summary>
    /// Scratch vectors reused every frame instead of allocating new ones.
    /// </summary>
    private Vector3 tempVector3 = new Vector3(0, 0, 0);
    private Vector2 tempVector2 = new Vector2(0, 0);
    private Vector3 posTarget = new Vector3(0, 0, 0);
    Vector3 tempVelocity = new Vector3(0, 0, 0);
    /// <summary>
    /// Whether AttackSpecial has already cached its references and rest positions.
    /// </summary>
    private bool isInitS3;
    string strEventPrepareS2 = "prepareS2";
    string strAniShort1a = "attack1a";
    string strAniShort1b = "attack1b";
    public AttackChampionState()
    {

    }

    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
        // The cast throws if the controller is not a ChampionController.
        champion = (ChampionController)characterController;
    }

    public override void StartState() {
        // HandleEventAni ignores every animation event until this flag is set.
        isStartState = true;
        base.StartState();
        if (champion != null) {
            // Hides the prepare and S3 effects left over from a previous attack. They are shown
            // again only by the prepare event and by the special hit.
            champion.objFxPrepareS2.SetActive(false);
            champion.objS3.SetActive(false);
        }
    }

    public override void UpdateState()
    {
        base.UpdateState();
        // Vertical following runs only between the start-jump and end-jump events.
        if (isMoveVerticalBody)
        {
            MoveBodyVerticalCharacter();
        }

        // Called every frame; it returns at once unless a jump's horizontal move is active.
        MoveBodyHorizontal();
    }

    /// <summary>
    /// attack short
    /// </summary>
    public override void AttackShort()
    {
        // With an int max that is exclusive, the result is 1 or 2, so each short clip has an even
        // chance.
        int random = UnityEngine.Random.Range(1, 3);
        if (random == 1)
        {
            characterController.aniController.PlayAnim(strAniShort1a, false);
        }
        else {
            characterController.aniController.PlayAnim(strAniShort1b, false);
        }
        // Read after PlayAnim so that the duration belongs to the clip just chosen.
        timeAttackShort = characterController.aniController.GetTimeAniCurrent();
        // Stops the previous countdown so an earlier attack's timer cannot end this attack early.
        if (ieAttack != null)
        {
            StopCoroutine(ieAttack);
        }
        ieAttack = CountDownEndAniAttack(Yielders.Get(timeAttackShort));
        StartCoroutine(ieAttack);
        AudioAssistant.Shot(StringHelper.CHAMPION_S1_SOUND);
    }

    /// <summary>
    /// attack special skill
    /// </summary>
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        // Caching happens once. posHP and offsetBox are the rest values that the end-jump event
        // restores, so they are captured before any jump shifts them.
        if (!isInitS3)
        {
            aniController = characterController.aniController;
            transHp = characterController.publicInfo.objAllHp.transform;
            isInitS3 = true;
            boxCollider = characterController.box2d;
            posHP = transHp.position;
            offsetBox = boxCollider.offset;
        }

        AudioAssistant.Shot(StringHelper.CHAMPION_S3_SOUND);
    }

    /// <summary>
    /// attak special
    /// </summary>
    protected override void AttackSpecialEnforce()
    {
        // The effect is shown and the first hit lands here. Later hits come from the repeat-attack
        // events.
        champion.objS3.SetActive(true);
        TakeDameSpecial();
    }

    private void TakeDameSpecial()
    {
        posAttackSpecial = characterController.publicInfo.pointByHit.position;
        rangerBoxSpecial = (Vector2)characterController.publicInfo.pointAttack1.position;
        // The box is 2.0 wide and as tall as rangeBoxAttack1, centred on pointByHit.
        rangerBoxSpecial.x = rangerTakeDamageS3;
        rangerBoxSpecial.y = characterController.publicInfo.rangeBoxAttack1.y;
        // With angle 0 and unbounded depth, this returns every collider on layerAttack inside the
        // box.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(posAttackSpecial, rangerBoxSpecial, 0, characterController.publicInfo.layerAttack, float.NegativeInfinity, float.PositiveInfinity);
        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController baseCharacterController = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (baseCharacterController != null)
            {
                // Characters of the same player are skipped. Damage is applied as a negative HP
                // change.
                if (characterController.idPlayer != baseCharacterController.idPlayer)
                {
                    baseCharacterController.AddHP(-characterController.infoParameter.damageSpecial);
                }
            }
            
            // A collider is checked for both components independently. Only a tower whose idTower
            // differs from this player's id takes damage.
            TowerController towerController = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (towerController != null && towerController.idTower != characterController.idPlayer)
            {
                towerController.AddHp(-characterController.infoParameter.damageSpecial);
            }

        }
    }

    /// <summary>
    /// update position body when character jump
    /// </summary>
    private void MoveBodyVerticalCharacter()
    {
        // Example: the bone's y was 1.2 last frame and is 1.5 now, so the health bar and collider
        // offset both rise by 0.3. Applying deltas keeps their own starting offsets.
        float deltaY = 0;
        tempVector3 = aniController.GetPosBoneBody();
        deltaY = tempVector3.y - oldPosBoneBody.y;
        oldPosBoneBody = tempVector3;
        tempVector3 = transHp.position;
        tempVector3.y += deltaY;
        transHp.position = tempVector3;
        tempVector2 = boxCollider.offset;
        tempVector2.y += deltaY;
        boxCollider.offset = tempVector2;
    }

    /// <summary>
    /// move body horizontal
    /// </summary>
    private void MoveBodyHorizontal()
    {
        if (!isMoveHorizontal)
        {
            return;
        }
        // direction -1 gives a positive x velocity. tempVelocity.y stays 0, so any vertical
        // velocity is also cleared while moving.
        if (characterController.direction == -1)
        {
            tempVelocity.x = speedMoveS3;
        }
        else {
            tempVelocity.x = -speedMoveS3;
        }
        characterController.rig2d.velocity = tempVelocity;
        // The move ends once the body is within 0.01 of the target x.
        if (Mathf.Abs(characterController.mtrans.position.x - posTarget.x) < 0.01f)
        {
            SetupMoveHorizontal(false);
        }
    }

    /// <summary>
    /// setp for move body when hanlere event specual
    /// </summary>
    /// <param name="isMove"></param>
    private void SetupMoveHorizontal(bool isMove)
    {
        if (!isMove)
        {
            isMoveHorizontal = false;
            // Zeroing the velocity keeps the body from drifting after the jump.
            characterController.rig2d.velocity = Vector2.zero;
            return;
        }
        isMoveHorizontal = true;
        GetTargetSpecial();
        // Example: the target is 3 units away and timeAniJump is 1, so the speed is 3. Abs is
        // taken because MoveBodyHorizontal gets the sign from direction.
        speedMoveS3 = (posTarget.x - characterController.mtrans.position.x) / timeAniJump;
        speedMoveS3 = Mathf.Abs(speedMoveS3);
    }

    private void GetTargetSpecial()
    {
        // On a player request, the target is rangerAttackSpecial ahead of the current position,
        // clamped to stay 1.5 short of the enemy tower. If the body is already inside that gap, it
        // stays put. Example: body at x 0, range 4, tower at 5 → 4 exceeds 3.5, so the target
        // becomes 3.5.
        if (isPlayerRequestS3)
        {
            float temp = rangerTakeDamageS3 - 0.5f;
            posTarget = characterController.mtrans.position;
            if (characterController.directionTower == -1)
            {
                posTarget.x += characterController.infoParameter.rangerAttackSpecial;
                if (posTarget.x > characterController.towerControllerOther.mtrans.position.x - temp)
                {
                    posTarget.x = characterController.towerControllerOther.mtrans.position.x - temp;
                }
                if (characterController.mtrans.position.x > characterController.towerControllerOther.mtrans.position.x - temp)
                {
                    posTarget.x = characterController.mtrans.position.x;
                }
            }
            else
            {
                posTarget.x -= characterController.infoParameter.rangerAttackSpecial;
                if (posTarget.x < characterController.towerControllerOther.mtrans.position.x + temp)
                {
                    posTarget.x = characterController.towerControllerOther.mtrans.position.x + temp;
                }
                if (characterController.mtrans.position.x < characterController.towerControllerOther.mtrans.position.x + temp)
                {
                    posTarget.x = characterController.mtrans.position.x;
                }
            }
        }
        else
        {
            FunctionHelper.ShowDebugColor("target");
            // Otherwise the decider's stored target is used, pulled back by rangerBody toward this
            // character's side.
            posTarget = characterController.infoParameter.posTarget;
            if (characterController.directionTower == -1)
            {
                posTarget.x -= characterController.publicInfo.rangerBody;
            }
            else
            {
                posTarget.x += characterController.publicInfo.rangerBody;
            }
        }
    }


    /// <summary>
    /// hanlde event ani spine
    /// </summary>
    /// <param name="entry"></param>
    /// <param name="e"></param>
    protected override void HandleEventAni(TrackEntry entry, Event e)
    {
        if (!isStartState)
        {
            return;
        }

        // The main attack event applies the hit that matches the current attack type.
        if (e.Data.Name == nameAttack)//event ani attack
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
        else if(e.data.name == StringHelper.EVENT_REPEAT_ATTACK2 || e.data.name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            // Each repeat event deals another special hit without re-showing the effect.
            TakeDameSpecial();
        }
        else if(e.data.name == StringHelper.EVENT_START_JUMP)
        {
            // Records the bone's start position and turns on vertical and horizontal movement
            // together.
            posBoneBodyStart = aniController.GetPosBoneBody();
            isMoveVerticalBody = true;
            SetupMoveHorizontal(true);
            oldPosBoneBody = posBoneBodyStart;
        }
        else if (e.data.name == StringHelper.EVENT_END_JUMP)
        {
            // Ends the jump: the health bar y returns to the cached posHP.y and the collider
            // offset to offsetBox, undoing all the deltas that were applied.
            isMoveVerticalBody = false;
            SetupMoveHorizontal(false);
            tempVector3 = transHp.position;
            tempVector3.y = posHP.y;
            transHp.position = tempVector3;
            boxCollider.offset = offsetBox;
        }
        else if(e.data.name == strEventPrepareS2)
        {
            champion.objFxPrepareS2.SetActive(true);
        }
    }

    /// <summary>
    /// handle end state Attack
    /// </summary>
    public override void EndState()
    {
        // Clears the jump flags so UpdateState stops moving the body after the state ends.
        isMoveHorizontal = false;
        isMoveVerticalBody = false;
        if (champion != null)
        {
            champion.objS3.SetActive(false);
            champion.objFxPrepareS2.SetActive(false);
        }
        base.EndState();
    }

}
