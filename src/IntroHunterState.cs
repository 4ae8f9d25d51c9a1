/*
 * Runs the base intro for the hunter, then plays its appear sound only for player 0.
 */
using UnityEngine;

public class IntroHunterState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.HUNTER_APPEAR_SOUND);
    }
}
