/*
 * Sets up a bat character: on first pool creation it builds fresh info and state parameters and
 * attaches a BatStateController, and it picks the bat's die and hurt sounds.
 */
using UnityEngine;
public class BatController : BaseCharacterController
{
    // Chi khi td object pool
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<BatStateController>();
        stateController.InitConstant(this);
    }

    #region SOUND
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.BAT_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
    #endregion SOUND
}
