/*
 * Axe character controller: on first init it creates fresh info and state parameters, adds the axe
 * state controller and passes itself to it. It also supplies the axe's die and hurt sounds.
 */
using App;
using UnityEngine;

public class AxeController : BaseCharacterController
{

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<AxeStateController>();
        stateController.InitConstant(this);
    }
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.AXE_DIE_SOUND);
    }
    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }
}
