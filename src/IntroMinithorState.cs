/*
 * Mini thor intro state: after base setup it plays the appear sound, but only for characters of
 * player 0.
 */
using App;
using UnityEngine;

public class IntroMinithorState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.MINITHOR_APPEAR_SOUND);
    }
}
