/*
 * Character controller whose first-time setup creates fresh parameter objects, attaches and
 * initializes its own state controller, and initializes the projectile spawn points.
 */
using UnityEngine;

public class FrozenKingController : BaseCharacterController
{
    public FxS3StaticController objFxS3Static;

    //Override
    #region
    public FrozenKingController()
    {

    }

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        stateController = mGameObj.AddComponent<FrozenKingStateController>();
        stateController.InitConstant(this);

        // This must run before AttackShortEnforce reads numberFx, which stays 0 until Init.
        objFxS3Static.Init();
    }

    #endregion

    //Sound Character
    #region

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.KING_FROZEN_DIE_SOUND);
    }
    #endregion
}
