/*
 * Runs the base intro and then plays the spear girl's appear sound, only for player 0's
 * characters.
 */
using UnityEngine;
public class IntroSpearGirlState : IntroStateCharacter
{
    public IntroSpearGirlState()
    {
    }

    public override void StartState()
    {
        base.StartState();

        if (characterController.idPlayer != 0)
        {
            return;
        }

        AudioAssistant.Shot(StringHelper.SPEAR_APPEAR_SOUND);
    }
}
