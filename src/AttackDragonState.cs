/*
 * Runs the baby dragon's attacks as ray sweeps instead of projectiles. An animation event turns on
 * ray casting for the short or special attack; while a flag is set, UpdateTime casts three rays
 * from the attack bone and damages opposing characters and towers, limiting each target to one hit
 * per attack type every timeAttackAgain seconds through hit lists and flags that coroutines clear.
 * The special attack also dashes the dragon, and when the animation countdown ends it plays a
 * return animation and moves back to its start x before changing state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;

public class AttackDragonState : AttackCharacterState
{
    /// <summary>
    /// Set by casting characterController on the first special attack; ReturnPosS3 also reaches
    /// objFxs3 through it.
    /// </summary>
    private DragonBabyController dragonController;

    /// <summary>
    /// While true, UpdateTime casts the short-attack rays; the short flag is checked first, so
    /// special rays are skipped while both are set.
    /// </summary>
    private bool isRaySkill1 = false;
    private bool isRaySkill3 = false;

    // Danh s1 lan dau thi gay visible tower. Danh s3 lan dau thi gay visible tower
    private bool isDamagedS1Tower = false;
    /// <summary>
    /// One flag per attack type for all towers, so within one timeAttackAgain window only the first
    /// tower struck by that type takes damage.
    /// </summary>
    private bool isDamagedS3Tower = false;

    // Active 3 de xai chung van toc di chuyen
    private bool isStartMoveS3 = false;

    // Cho Ani Active S3
    private bool isReturnPos = false;

    // Cac goc tao cac weapon attack (S3). Do goc tao hinh tron
    private float[] engles = new float[] { 285f, 270f, 295f };

    // Cac goc theo huong hien tai
    private float[] englesNow = new float[3] { 285f, 270f, 295f };

    // Pos attack. Dir attack
    private Vector3 posStartRay = new Vector3(0, 0, 0);
    private Vector3 dirRay = new Vector3(0, 0, 0);

    // Thoi gian de danh tiep ve danh trung (an sat thuong)
    private float timeAttackAgain = 0.5f;

    // Cac character da bi sat thuong trong short/ active s3
    private List<BaseCharacterController> listCharacterHitedS1 = new List<BaseCharacterController>();
    /// <summary>
    /// Characters already damaged by the current type; membership blocks further damage until
    /// CountTakeDameAgain removes them.
    /// </summary>
    private List<BaseCharacterController> listCharacterHitedS3 = new List<BaseCharacterController>();

    // Tim so sanh de attack day ve vi tri
    private float timeReturnPos = TIME_NOT_SET;

    // Van toc xai chung cho ca ac state
    protected Vector2 velocity = new Vector2(0, 0);

    /// <summary>
    /// Start x of the special attack, the point the return move travels back to.
    /// </summary>
    private Vector3 posStartS3 = new Vector3(0, 0, 0);

    private string nameAniReturnPos = "finish_attack3";

    public override void UpdateTime()
    {
        if (isRaySkill1)
        {
            // The cast runs on every UpdateTime call while a flag is on, which is why damage is
            // limited per target instead of per cast.
            RayCastSkill((int)TypeAttack.ATTACK_SHORT);
        }
        else if (isRaySkill3)
        {
            RayCastSkill((int)TypeAttack.ATTACK_SPECIAL);
        }
    }

    public override void UpdateState()
    {
        base.UpdateState();

        if (isStartMoveS3)
        {
            MoveActiveSkill3();
        }

        if (isReturnPos)
        {
            MoveReturnPos();
        }
    }

    protected override void AttackShortEnforce()
    {
        // Only turns on the ray flag; the rays are cast later in UpdateTime until the
        // end-of-animation countdown clears it.
        isRaySkill1 = true;
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.BABY_DRAGON_S1_SOUND);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.BABY_DRAGON_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        if (dragonController == null)
        {
            dragonController = (DragonBabyController)characterController;
        }
        isRaySkill3 = true;
        isStartMoveS3 = true;
        posStartS3 = characterController.mtrans.position;
        dragonController.objFxs3.SetActive(true);
    }

    #region MOVE s3

    protected void MoveActiveSkill3()
    {
        // Direction -1 dashes toward positive x at infoParameter.speed, any other direction toward
        // negative x.
        if (characterController.direction == -1)
        {
            velocity.x = characterController.infoParameter.speed;
        }
        else
        {
            velocity.x = -characterController.infoParameter.speed;
        }
        characterController.rig2d.velocity = velocity;
        
        float disDef = characterController.mtrans.position.x - posStartS3.x;
    }
    #endregion MOVE s3

    protected override IEnumerator CountDownEndAniAttack(WaitForSeconds timeCountDown)
    {
        yield return timeCountDown;

        // Neu danh thuong hoac s1 thi oke. Con danh attack3 thi active tim return pos
        if (typeAttack != (int)TypeAttack.ATTACK_SPECIAL)
        {
            // Short and long attacks end here: the ray stops, the idle animation plays and the
            // state-change countdown restarts, replacing any countdown already running.
            isRaySkill1 = false;

            characterController.aniController.SetAniIdle();

            if (ieChangeState != null)
            {
                StopCoroutine(ieChangeState);
            }
            ieChangeState = CountDownChangeState();
            StartCoroutine(ieChangeState);
        }
        else
        {
            // The special attack stops its dash and hands over to the return move instead of going
            // idle.
            isStartMoveS3 = false;
            characterController.rig2d.velocity = Vector2.zero;
            ReturnPosS3();
        }
    }

    #region RETURN POS
    private void ReturnPosS3()
    {
        dragonController.objFxs3.SetActive(false);
        characterController.aniController.PlayAnim(nameAniReturnPos, false);

        // The return animation's length is read once and cached in timeReturnPos for all later
        // special attacks.
        if (timeReturnPos == TIME_NOT_SET)
        {
            timeReturnPos = characterController.aniController.GetTimeAniCurrent();
        }
        // Speed is the distance to cover divided by the return animation's length, so the move
        // lasts about as long as the animation. Example: start x 0, now x 3, length 0.5 gives 6,
        // which becomes -6 when direction is -1.
        float disDef = characterController.mtrans.position.x - posStartS3.x;
        velocity.x = disDef / timeReturnPos;

        // Do Huong
        if (characterController.direction == -1)
        {
            // The sign comes from direction rather than from disDef and is opposite to the dash:
            // direction -1 returns toward negative x.
            velocity.x = Mathf.Abs(velocity.x) * -1;
        }
        else
        {
            velocity.x = Mathf.Abs(velocity.x);
        }
        isReturnPos = true;
    }

    private void MoveReturnPos()
    {
        characterController.rig2d.velocity = velocity;

        // The move ends once the dragon is within 0.1 units of the start x; it then stops, goes
        // idle and restarts the state-change countdown.
        if (Mathf.Abs(characterController.mtrans.position.x - posStartS3.x) < 0.1)
        {
            isReturnPos = false;
            characterController.rig2d.velocity = Vector2.zero;
            characterController.aniController.SetAniIdle();

            if (ieChangeState != null)
            {
                StopCoroutine(ieChangeState);
            }
            ieChangeState = CountDownChangeState();
            StartCoroutine(ieChangeState);
        }
    }
    #endregion RETURN POS

    #region RAY CAST
    private void RayCastSkill(int typeAttack)
    {
        // Origin and angles are refreshed on every cast, so the rays follow the bone and the
        // current facing.
        posStartRay = characterController.aniController.GetPosBoneAttack();
        GetEnglesNow();

        // Xet cac goc va tkan thuong
        for (int i = 0; i < engles.Length; i++)
        {
            // Angles are in degrees and 270 points straight down, so each ray is a unit vector
            // pointing down and slightly sideways.
            dirRay.x = Mathf.Cos(englesNow[i] * Mathf.Deg2Rad); // cos gia tri
            dirRay.y = Mathf.Sin(englesNow[i] * Mathf.Deg2Rad); // sin gia tri
            dirRay.z = 0;

            // Each ray reaches 10 units and RaycastAll returns every collider on it, so one ray
            // can damage several targets.
            RaycastHit2D[] aryRaycastHit2D = Physics2D.RaycastAll(posStartRay, (Vector2)dirRay, 10f);

            // Kiem tra co bi character nao trung dan hp kh
            for (int j = 0; j < aryRaycastHit2D.Length; j++)
            {
                BaseCharacterController character = aryRaycastHit2D[j].collider.GetComponent<BaseCharacterController>();
                // A hit on an opposing character ends that hit's handling; a character of the
                // dragon's own player falls through to the tower check.
                if (character != null && character.idPlayer != characterController.idPlayer)
                {
                    TakeDamageChacter(typeAttack, character);
                    continue;
                }

                TowerController tower = aryRaycastHit2D[j].collider.GetComponent<TowerController>();
                if (tower != null)
                {
                    if (characterController.idPlayer != tower.idTower)
                    {
                        FunctionHelper.ShowDebugColorRed("Damage tower ");
                        TakeDamageTower(typeAttack, tower);
                    }
                    continue;
                }
            }

            Debug.DrawRay(posStartRay, dirRay, Color.red);
        }
    }

    private void GetEnglesNow()
    {
        // Direction -1 keeps 285, 270 and 295; otherwise each angle is mirrored about 270 into
        // 255, 270 and 245, flipping the sideways spread.
        if (characterController.direction == -1)
        {
            for (int i = 0; i < engles.Length; i++)
            {
                englesNow[i] = engles[i];
            }
        }
        else
        {
            for (int i = 0; i < engles.Length; i++)
            {
                englesNow[i] = 270 - (engles[i] - 270);
            }
        }
    }
    #endregion RAY CAST

    #region TAKE DAMAGE
    // Tinh sat thuong character
    private void TakeDamageChacter(int typeAttack, BaseCharacterController character)
    {
        if (typeAttack == (int)TypeAttack.ATTACK_SHORT)
        {
            // Neu chua dinh trung s1 thi go sat thuong. Add character da danh trung vao list
            if (!listCharacterHitedS1.Contains(character))
            {
                character.AddHP(-1 * characterController.infoParameter.damageShort);
                listCharacterHitedS1.Add(character);

                // Coroutine danh trung lan 2
                StartCoroutine(CountTakeDameAgain(character, (int)TypeAttack.ATTACK_SHORT));
            }
        }
        else
        {
            // Neu chua dinh trung s3 thi go sat thuong. Add character da danh trung vao list
            if (!listCharacterHitedS3.Contains(character))
            {
                character.AddHP(-1 * characterController.infoParameter.damageSpecial);
                listCharacterHitedS3.Add(character);

                // Coroutine danh trung lan 2
                StartCoroutine(CountTakeDameAgain(character, (int)TypeAttack.ATTACK_SPECIAL));
            }
        }

    }

    // Sau timeAttackAgain thoi gian bo character khoi list de co the danh trung lan nua.
    private IEnumerator CountTakeDameAgain(BaseCharacterController character, int typeAttack)
    {
        // After timeAttackAgain, 0.5 seconds, the target leaves the hit list, so a target standing
        // in a ray keeps taking damage about twice per second.
        yield return Yielders.Get(timeAttackAgain);

        if (typeAttack == (int)TypeAttack.ATTACK_SHORT)
        {
            if (listCharacterHitedS1.Contains(character))
            {
                listCharacterHitedS1.Remove(character);
            }
        }
        else
        {
            if (listCharacterHitedS3.Contains(character))
            {
                listCharacterHitedS3.Remove(character);
            }
        }
    }
    // Tinh sat thuong tower
    private void TakeDamageTower(int typeAttack, TowerController towerController)
    {
        FunctionHelper.ShowDebugColorRed("Damage tower 2");
        if (typeAttack == (int)TypeAttack.ATTACK_SHORT)
        {
            if (!isDamagedS1Tower)
            {
                FunctionHelper.ShowDebugColorRed("Damage tower 3");
                towerController.AddHp(-1 * characterController.infoParameter.damageShort);
                isDamagedS1Tower = true;

                // Coroutine danh trung lan 2
                StartCoroutine(CountTakeDameTowerAgain(towerController, (int)TypeAttack.ATTACK_SHORT));
            }
        }
        else
        {
            if (!isDamagedS3Tower)
            {
                FunctionHelper.ShowDebugColorRed("Damage tower 4");
                towerController.AddHp(-1 * characterController.infoParameter.damageSpecial);
                isDamagedS3Tower = true;

                // Coroutine danh trung lan 2
                StartCoroutine(CountTakeDameTowerAgain(towerController, (int)TypeAttack.ATTACK_SPECIAL));
            }
        }

    }

    private IEnumerator CountTakeDameTowerAgain(TowerController tower, int typeAttack)
    {
        yield return Yielders.Get(timeAttackAgain);

        if (typeAttack == (int)TypeAttack.ATTACK_SHORT)
        {
            isDamagedS1Tower = false;
        }
        else
        {
            isDamagedS3Tower = false;
        }
    }
    #endregion TAKE DAMAGE

    /// <summary>
    /// Only the event named nameAttack starts an attack's effect, chosen by the current typeAttack;
    /// the finishAttack event stops the special rays but not the dash, which the end-of-animation
    /// countdown stops.
    /// </summary>
    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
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
        // Huy skill
        else if (e.data.name == "finishAttack")
        {
            isRaySkill3 = false;
        }
    }

    /// <summary>
    /// StopAllCoroutines also stops the coroutines that would have released targets from the hit
    /// lists and reset the tower flags, so these explicit resets keep the next attack from starting
    /// with blocked targets.
    /// </summary>
    public override void EndState()
    {
        base.EndState();
        isRaySkill1 = false;
        isRaySkill3 = false;
        isDamagedS1Tower = false;
        isDamagedS3Tower = false;
        listCharacterHitedS1.Clear();
        listCharacterHitedS3.Clear();
        StopAllCoroutines();
    }
}
