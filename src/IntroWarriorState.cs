/// <summary>
/// Warrior intro: after the base start, the appear sound plays only for player 0.
/// </summary>
public class IntroWarriorState : IntroStateCharacter
{
    public IntroWarriorState()
    {
    }

    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0) return;
        AudioAssistant.Shot(StringHelper.WARRIOR_APPEAR_SOUND);
    }

}
