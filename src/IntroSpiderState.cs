/*
 * Spider intro state: after base setup it plays the appear sound, but only for characters of
 * player 0.
 */
using UnityEngine;

public class IntroSpiderState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.SPIDER_APPEAR_SOUND);
    }
}
