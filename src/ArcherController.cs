/// <summary>
/// Sets up an archer: InitFisrt creates fresh info and state parameters, adds an
/// ArcherStateController and initialises it with this controller, while die and hurt play archer
/// sounds.
/// </summary>
public class ArcherController : BaseCharacterController
{
    public override void InitFisrt()
    {
        isInitFirst=true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<ArcherStateController>();
        stateController.InitConstant(this);
    }


    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.ARCHER_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
}
