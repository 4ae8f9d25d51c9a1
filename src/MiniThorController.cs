/*
 * Mini thor controller: on first init it creates fresh parameters, adds the mini thor state
 * controller and passes itself to it. It also supplies the hurt and die sounds.
 */
using App;

public class MiniThorController : BaseCharacterController
{
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<MiniThorStateController>();
        stateController.InitConstant(this);
    }
    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.MINITHOR_DIE_SOUND);
    }
}
