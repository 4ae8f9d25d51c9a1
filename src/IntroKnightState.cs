/// <summary>
/// Knight intro: after the base start, the appear sound plays only for player 0.
/// </summary>
public class IntroKnightState : IntroStateCharacter
{
    public IntroKnightState()
    {
    }

    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0) return;
        AudioAssistant.Shot(StringHelper.Knight_APPEAR_SOUND);
    }

}
