using UnityEngine;

/// <summary>
/// Sets up the fire mage character. First-time init creates fresh info and state parameters, then
/// attaches a FireMageStateController bound to this controller. It also supplies the non-metal hurt
/// sound and the fire mage death sound.
/// </summary>
public class FireMageController : BaseCharacterController
{   
    /// <summary>
    /// init first character
    /// </summary>
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<FireMageStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }

    /// <summary>
    /// call when character die
    /// </summary>
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.FIRE_MAGE_DIE_SOUND);
    }


}
