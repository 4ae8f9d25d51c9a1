/*
 * Runs one battlefield character: it holds the component references, the stat and state parameter
 * objects, and the special-skill countdown. InitConstant wires up components once per object and
 * must come before either Init overload. The Init overloads set up a spawn from user data or from
 * campaign level data, resolve the opposing tower and player, and finally set isInit so Update
 * starts driving the state machine. Damage and healing arrive through AddHP, which hands death to
 * CharacterBehaviorController. Disabling the object returns it to the pool keyed by idCharacter,
 * so the same instance may be initialised again.
 */
using UnityEngine;
using System.Collections;

public class BaseCharacterController : MonoBehaviour
{
    public BaseCharacterStateController stateController { get; set; }
    public CharacterBehaviorController characterBehaviorController { get; set; }


    #region  Constant======================
    //---------------> Constant----------

    public int idPlayer;
    /// <summary>
    /// Hàm này để xác định lấy ID nhân vật bên database tổng = id player * 5 + id hero 
    /// </summary>
    public int idCharacter;
    /// <summary>
    /// id này để lưu trữ id trong cái mảng dữ liệu đã chuẩn bị sẵn, chính là lưu idHero (idCharacter = idplayer* 5+idHero) để lấy được id hero
    /// => indexinData = id.hero
    /// </summary>
    [HideInInspector] public int indexInData;

    /// <summary>
    /// Created once in InitFisrt and refilled on each Init.
    /// </summary>
    public CharacterInfoParameter infoParameter;
    public CharacterStateParameter stateParameter;
    public ShopDataCharacter dataCharacter;
    [HideInInspector] public AniController aniController;
    [HideInInspector] public PublicInfoCharacter publicInfo;
    [HideInInspector] public GameObject mGameObj;
    [HideInInspector] public Transform mtrans;
    [HideInInspector] public Rigidbody2D rig2d;
    [HideInInspector] public BoxCollider2D box2d;

    //------------------> Use Internal=======
    [HideInInspector] public GameObject objTarget; //Khi quyet dinh tang toc hoac giam ban phai biet target la gi

    /// <summary>
    /// Either +1 or -1, and also written into localScale.x to flip the sprite. directionTower keeps
    /// the value chosen at spawn.
    /// </summary>
    [HideInInspector] public int direction;
    [HideInInspector] public int directionTower;
    [HideInInspector] public PlayerController playerController;
    [HideInInspector] public PlayerController playerControllerOther;
    [HideInInspector] public TowerController towerControllerOther;
    public delegate void SendRequesstCharacter();
    public SendRequesstCharacter sendRequestCharacter;

    public bool isEndGame;
    #endregion


    //------------------> Internal Game
    protected bool isInit;
    /// <summary>
    /// Set by InitFisrt, so a pooled instance keeps its parameter objects and state controller
    /// across spawns.
    /// </summary>
    protected bool isInitFirst;
    /// <summary>
    /// Dùng thời gian đếm ngươc của skill đặc biệt
    /// </summary>
    protected IEnumerator ieCountDownSkillSpecial;
    protected IEnumerator ieViewCountDownSkillSpecail;
    /// <summary>
    /// Seconds left on the S3 bar. timeCountDown is the full length it counts down from.
    /// </summary>
    protected float timeCountDownSkillTemp;
    protected float timeCountDown;
    #region Para Temp
    protected Vector3 tempVector3 = new Vector3(0, 0);
    public bool isCharacterOfPlayer = true;
    #endregion


    protected virtual void Update()
    {
        // Nothing runs until Init has finished resolving the opposing tower and player.
        if (!isInit) return;
        if (stateParameter.isEndgame || stateParameter.isDie || stateParameter.isStun)
        {
            return;
        }
        stateController.UpdateState();
    }

    public virtual void OnDisable()
    {
        // Returns this instance to the pool for its idCharacter, so the pool dictionary must hold
        // that key. Deactivation after death through FinishDie also ends up here.
        ObjectPoolManager.instance.dicPoolCharacter[idCharacter].Store(this);
        if (stateController != null)
            stateController.currentState.EndState();//Kết thúc state như 1 cái thông báo
        // Ends the skill countdown, the view ticks and any damage over time still running.
        StopAllCoroutines();
    }

    public virtual void InitConstant(int idCharacter)
    {
        // idCharacter is mapped to an index into the shop hero list. AniController.Init uses the
        // same mapping for animation data.
        indexInData = DataConfig.HASH_ID_HEORES[idCharacter];
        this.idCharacter = idCharacter;
        mGameObj = gameObject;
        mtrans = transform;
        rig2d = mGameObj.GetComponent<Rigidbody2D>();
        box2d = mGameObj.GetComponent<BoxCollider2D>();
        publicInfo = mGameObj.GetComponent<PublicInfoCharacter>();
        dataCharacter = DataController.Instance.shopdataController.listDataHeroes[indexInData];
        // Each call adds new AniController and CharacterBehaviorController components to the
        // object.
        aniController = mGameObj.AddComponent<AniController>();
        aniController.Init(idCharacter,publicInfo.aniSkeleton);
        publicInfo.InitFirst(this);
        characterBehaviorController = mGameObj.AddComponent<CharacterBehaviorController>();
        characterBehaviorController.Init(this);

    }

    public virtual void Init(PlayerController playerController)
    {
        isCharacterOfPlayer = true;
        this.playerController = playerController;
        idPlayer = playerController.idPlayer;
        // Only the first spawn of a pooled object creates the parameter objects and the state
        // controller.
        if (!isInitFirst)
        {
            InitFisrt();
        }

        // Needs playerController, set just above, to find the enemy tower.
        SetDirectionToTower();
        stateController.StartFSM();

        // Stats are refilled from the user's saved data through the owning player.
        infoParameter.InitWithDataUser(dataCharacter, playerController, this);
        stateParameter.Init(this);
        publicInfo.Init();
        box2d.enabled = true;
        idPlayer = playerController.idPlayer;
        publicInfo.SetViewProcessHp(dataCharacter.health, dataCharacter.health);
        StartCountDownSkillSpecial();
        SetSkillPassiveStrengAura();     ////Kiem tra skill passive aura
        playerController.skillAuraController.CheckEffectSkillAura(this);
        int indexOther = 0;
        // Any id other than 0 maps to opponent 0, so this picks the other of two players.
        if (playerController.idPlayer == 0)
        {
            indexOther = 1;
        }
        else
        {
            indexOther = 0;

        }

        towerControllerOther = playerController.listTower[indexOther];
        playerControllerOther = playerController.sceneManager.listPlayerController[indexOther];
        // Set last, so Update does not run states before the opponent references exist.
        isInit = true;
    }
    public virtual void Init(PlayerController playerController, InfoCharacterLevelCampaign infoCharacter)
    {
        isCharacterOfPlayer = false;
        this.playerController = playerController;
        idPlayer = playerController.idPlayer;
        if (!isInitFirst)
        {
            InitFisrt();
        }

        SetDirectionToTower();
        stateController.StartFSM();

        // Stats come from the campaign level entry instead of user data, and this overload marks
        // the unit as not the player's.
        infoParameter.InitWithDataLevelDesign(infoCharacter, playerController, this);
        stateParameter.Init(this);
        publicInfo.Init();
        box2d.enabled = true;
        idPlayer = playerController.idPlayer;
        publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);
        StartCountDownSkillSpecial();
        int indexOther = 0;
        if (playerController.idPlayer == 0)
        {
            indexOther = 1;
        }
        else
        {
            indexOther = 0;

        }

        towerControllerOther = playerController.listTower[indexOther];
        playerControllerOther = playerController.sceneManager.listPlayerController[indexOther];
        isInit = true;
    }

    public virtual void InitFisrt()
    {
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        stateController = mGameObj.AddComponent<BaseCharacterStateController>();
        stateController.InitConstant(this);


        isInitFirst = true;
    }



    /// <summary>
    /// Thiết lập khi nhân vật dc gọi ra sẽ nhìn về phía tháp căn cứ đối thủ
    /// </summary>

    public virtual void SetDirectionToTower()
    {
       
        int indexOtherTower = 0;
        if (playerController.idPlayer == 0)
        {
            indexOtherTower = 1;
        }
        else
        {
            indexOtherTower = 0;
        }
        // Uses the scene's active tower list, while Init uses playerController.listTower for
        // towerControllerOther.
        direction = GetDirectionToTarget(playerController.sceneManager.listTowerActiveController[indexOtherTower].transform.position);
        directionTower = direction;
        tempVector3 = mtrans.localScale;
        // Overwrites localScale.x with exactly 1 or -1, dropping any other x scale.
        tempVector3.x = direction;
        mtrans.localScale = tempVector3;
    }

    public virtual int GetDirectionToTarget(Vector3 posTarget)
    {
        // Returns 1 when the target has a smaller x, and -1 otherwise, including when the two are
        // equal. For example, self at 5 and tower at -8 give 13 > 0, so the result is 1.
        float distTemp = mtrans.position.x - posTarget.x;
        if (distTemp > 0)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Thay doi HP kieu Add. Neu am la bi nhan sat thuong
    /// Neu duong la hoi mau, ko duoc qua hp Max
    /// </summary>
    /// <param name="quantity">Quantity.</param>
    public virtual void AddHP(float quantity)
    {
        // Invulnerable or already dead units ignore all changes, which also keeps SetDie from
        // running twice.
        if (stateParameter.isNeverDie) return;
        if (stateParameter.isDie) return;
        //Skill TANK Reduce damage
        if (infoParameter.rateReduceDamage > 0 && quantity < 0)
        {

            // Only damage is reduced. For example, quantity -100 with rate 0.3 becomes -100 + 30 =
            // -70.
            quantity -= quantity * infoParameter.rateReduceDamage;

        }
        infoParameter.hp += quantity;
        publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);

        // Hurt feedback shows only when the unit survives; a killing hit goes to the death branch
        // below.
        if (quantity < 0 && infoParameter.hp > 0)
        {
            aniController.SetHurt();
            SetSoundHurt();
            EventGamePlayManager.instance.sendShowTakeDamage(quantity, TypeTakeDamgeColor.CRITCAL, publicInfo.objAllHp.transform.position);
        }

        if (infoParameter.hp <= 0)
        {
            characterBehaviorController.SetDie();
            SetSoundDie();
            EventGamePlayManager.instance.sendShowTakeDamage(quantity, TypeTakeDamgeColor.CRITCAL, publicInfo.objAllHp.transform.position);

        }
    }
    public virtual void SetSoundDie()
    {
    }
    public virtual void SetSoundHurt()
    {
    }
    /// <summary>
    /// Recoverys to full.
    /// </summary>
    public void RecoveryHP()
    {
        infoParameter.hp = infoParameter.hpMax;
        publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hpMax);
        publicInfo.SetActiveFxHP();
    }

    #region SKill Special
    public virtual void StartCountDownSkillSpecial()
    {
        
        
        // Both coroutines are stopped first, so a restart leaves a single countdown running.
        if (ieCountDownSkillSpecial != null)
            StopCoroutine(ieCountDownSkillSpecial);

        if (ieViewCountDownSkillSpecail != null)
            StopCoroutine(ieViewCountDownSkillSpecail);

        ieCountDownSkillSpecial = CountDownSkillSpecial();
        StartCoroutine(ieCountDownSkillSpecial);

        // StartCoroutine runs CountDownSkillSpecial up to its first yield before returning, so
        // timeCountDown already holds this round's length here.
        timeCountDownSkillTemp = timeCountDown;
        ieViewCountDownSkillSpecail = ViewCountDownS3();
        StartCoroutine(ieViewCountDownSkillSpecail);
        publicInfo.SetViewProcessS3(timeCountDown, timeCountDown);
        publicInfo.objAllS3.SetActive(true);
    }


    protected virtual IEnumerator CountDownSkillSpecial()
    {
        timeCountDown = infoParameter.countDownSkill;
        // The first activation is shortened for the player's own units and lengthened for the
        // other side. For example, countDownSkill 10 gives 5 seconds or 20 seconds.
        if (stateParameter.isFisrtActiveSkill)
        {
            if (isCharacterOfPlayer)
            {
                timeCountDown = timeCountDown / 2;
            }
            else
            {
                timeCountDown *= 2;
            }
            stateParameter.isFisrtActiveSkill = false;
        }

        yield return Yielders.Get(timeCountDown);
        // Readiness is set even if the unit died, but the ready effect shows only for a live unit.
        stateParameter.isAbleSkillSpecial = true;

        if (!stateParameter.isDie)
        {
            ActiveFxSkillSpecialAvaiable(true);
        }

    }

    public virtual void RequestActiveSkillSpecial(int idPlayerRequest)
    {
        // Only a request from the owning player is accepted.
        if (this.idPlayer != idPlayerRequest) return;

        if (stateParameter.isAbleSkillSpecial)
        {
            FunctionHelper.ShowDebugColor("Active Skill Special");
            stateParameter.isRequestActiveSkillSpecial = true;
            // Switches to attackState at once, rather than waiting for the next decision.
            stateController.TransitionToState(stateController.attackState);
        }
        else
        {
            FunctionHelper.ShowDebugColor("Skill Special Not avaiable");

        }
    }

    private void OnMouseUpAsButton()
    {
        // Unity calls this when a mouse press and its release both land on this collider. The
        // touch is always credited to player 0, so only that player's units respond.
        PlayerController playerTouch = playerController.sceneManager.listPlayerController[0];
        playerTouch.posTouch = mtrans.position;
        RequestActiveSkillSpecial(playerTouch.idPlayer);
    }

    /// <summary>
    /// Đếm ngươc thời gian skill S3 dame đặc biệt của nhân vật
    /// </summary>
    /// <returns>The count down s3.</returns>
    public virtual IEnumerator ViewCountDownS3()
    {
        // Ticks once a second, and each tick starts a fresh coroutine until the count passes zero.
        // With timeCountDown 5 the bar shows 4, 3, 2, 1 and 0, then a final clamped 0 ends the
        // chain.
        yield return Yielders.Get(1f);
        timeCountDownSkillTemp -= 1;
        if (timeCountDownSkillTemp < 0)
        {
            timeCountDownSkillTemp = 0;
            publicInfo.SetViewProcessS3(timeCountDownSkillTemp, timeCountDown);
        }
        else
        {
            publicInfo.SetViewProcessS3(timeCountDownSkillTemp, timeCountDown);
            StartCoroutine(ViewCountDownS3());
        }
    }

    public void ActiveFxSkillSpecialAvaiable(bool isActive)
    {
        publicInfo.objFxActiveSkill.SetActive(isActive);
        // The countdown bar is hidden whatever isActive is.
        publicInfo.objAllS3.SetActive(false);
    }
    /// <summary>
    /// Charge đầy skill, sẵn sàng sử dụng.
    /// </summary>
    public void ChargeFullTimeSkillSpecial()
    {
        // Skips the rest of the countdown; the effect then shows as it would after a normal
        // finish.
        if (ieCountDownSkillSpecial != null)
            StopCoroutine(ieCountDownSkillSpecial);
        stateParameter.isAbleSkillSpecial = true;
        if (!stateParameter.isDie)
        {
            ActiveFxSkillSpecialAvaiable(true);
        }

    }

    #endregion

    /// <summary>
    /// Neu la nhan vat passive buff cung bot damage cho nguoi xung quanh,
    /// Thi se tu kich hoat o day (Vi ukamen or chell khong the chiu noi xung)
    /// </summary>
    public virtual void SetSkillPassiveStrengAura()
    {
    }

    /// <summary>
    /// Neu la nhan vat passive buff cung bot damage cho nguoi xung quanh,
    /// Thi Can tat no di o day
    /// </summary>
    public virtual void SetStopSkillPassiveStrengAura()
    {
    }
    /// <summary>
    /// TO ZEM Tang toc do tan cong khi kich hoat skill tang toc do
    /// </summary>
    /// <param name="bonus">Bonus.</param>
    public virtual void SwarmsAttackSpeed(float bonus)
    {
        infoParameter.speed += bonus;
    }
    public float GetRateUpSkillPassive(int starSkillPasive)
    {
        // starSkillPasive is 1-based. The bonus grows by the level rate: parameter 20 with rate
        // 0.5 gives 20 + 10 = 30.
        int indexSkill = starSkillPasive - 1;
        float bonus = dataCharacter.listBonousActiveSkills[indexSkill].parameter;
        float rateLevel = DataController.Instance.GetRateBonusLevelSkill(infoParameter.levelSkills[indexSkill]);
        bonus += bonus * rateLevel;
        return bonus;
    }
    public void TakeDamageOverTime(float totalTime, float distTimeTakeDame, float damage)
    {
        IEnumerator ieTakeDame = TakeDamageOverTimeIE(totalTime, distTimeTakeDame, damage);
        StartCoroutine(ieTakeDame);
    }

    protected IEnumerator TakeDamageOverTimeIE(float totalTime, float distTimeTakeDame, float damage)
    {
        float counterTime = 0;
        // A dead unit stops every coroutine on this component and skips the loop.
        if (stateParameter.isDie)
        {
            StopAllCoroutines();
            counterTime = totalTime;
        }
        // Damage lands before each wait, so hits are counted by intervals started. For example,
        // total 3 with interval 1 gives three hits, at 0, 1 and 2 seconds. The interval must be
        // positive, or counterTime never reaches totalTime.
        while (counterTime < totalTime)
        {
            counterTime += distTimeTakeDame;
            AddHP(-damage);
            yield return Yielders.Get(distTimeTakeDame);
        }
    }

    #region Notifi======
    public virtual void Win(bool isWin)
    {
        // isEndgame stops Update from driving states. The coroutines stopped here include the
        // skill countdown.
        stateParameter.isEndgame = true;
        rig2d.velocity = Vector2.zero;
        stateController.currentState.EndState();
        StopAllCoroutines();
        if (isWin)
        {
            characterBehaviorController.SetVictory();
        }
        else
        {
            characterBehaviorController.SetLose();
        }
    }
    #endregion


}
