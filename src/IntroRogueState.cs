/*
 * Rogue intro: after the base start, the appear sound plays only for player 0.
 */
using UnityEngine;
public class IntroRogueState : IntroStateCharacter
{
    public IntroRogueState()
    {
    }

    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0) return;
        AudioAssistant.Shot(StringHelper.ROGUE_APPEAR_SOUND);

    }

}
