/*
 * Runs the shared intro, then plays the archer appear sound only for player 0.
 */
using UnityEngine;

public class IntroArcherState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0) return;

        AudioAssistant.Shot(StringHelper.ARCHER_APPEAR_SOUND);
    }
}
