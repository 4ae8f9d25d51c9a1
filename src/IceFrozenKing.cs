/*
 * Pooled ice block that takes part in play as a character with hit points but does nothing per
 * frame. Init resets its HP from dataCharacter on every use and runs the one-time setup only on
 * the first use. AddHP lowers HP, and at zero or below the block removes itself from its owner's
 * list and deactivates. Deactivation triggers OnDisable, which returns the block to the pool.
 */
using UnityEngine;

public class IceFrozenKing : BaseCharacterController
{

    bool isInitConstant = false;

    //Override
    #region

    public IceFrozenKing()
    {

    }

    public override void OnDisable()
    {
        // Every deactivation stores the object back into the ice-block pool.
        ObjectPoolManager.instance.dicPoolObjectInGame[(int)TYPE_OBJ_IN_GAME.ICE_KING_FROZEN].Store(mGameObj);
    }

    /// <summary>
    /// The empty override stops the base per-frame update from running for the block.
    /// </summary>
    protected override void Update()
    {
        
    }

    public override void Init(PlayerController playerController)
    {
        this.playerController = playerController;
        this.idPlayer = playerController.idPlayer;

        if (!isInitFirst)
        {
            InitFisrt();
        }

        if (!isInitConstant)
        {
            // The id passed here is not read by this InitConstant.
            InitConstant(-1);
        }

        // HP is reset on every Init, so a reused block starts at full health.
        infoParameter.hp = dataCharacter.health;
        infoParameter.hpMax = dataCharacter.health;

        //StateParameter
        stateParameter.Init(this);

        //Public Info
        publicInfo.Init();

        //Box2d
        this.box2d.enabled = true;

        idPlayer = playerController.idPlayer;

        //Process View
        publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);

        isInit = true;  
    }

    public override void InitFisrt()
    {
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        isInitFirst = true;
    }

    public override void InitConstant(int idCharacter)
    {
        mGameObj = gameObject;
        mtrans = transform;
        box2d = mGameObj.GetComponent<BoxCollider2D>();
        publicInfo = mGameObj.GetComponent<PublicInfoCharacter>();
        publicInfo.InitFirst(this);

        //Character Study
        characterBehaviorController = mGameObj.AddComponent<CharacterBehaviorController>();
        characterBehaviorController.Init(this);

        isInitConstant = true;
    }

    #endregion


    //Add HP
    #region
    public override void AddHP(float quantity)
    {
        // Blocks flagged never-die ignore all HP changes, healing included.
        if (stateParameter.isNeverDie)
        {
            return;
        }
        this.infoParameter.hp += quantity;

        //Update process hp view
        publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);

        if (infoParameter.hp <= 0)
        {
            // The block leaves the owner's list before it is deactivated, so it stops being a
            // target.
            playerController.listCharacter.Remove(this);
            mGameObj.GetComponent<BoxCollider2D>().enabled = false;
            stateParameter.isDie = true;
            publicInfo.SetDie();
            mGameObj.SetActive(false);
        }
    }

    #endregion

    public override void Win(bool isWin)
    {
        
    }
}
