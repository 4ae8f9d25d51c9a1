/*
 * Intro state that plays the appearance sound only for the character whose idPlayer is 0.
 */
using UnityEngine;

public class IntroIronManState : IntroStateCharacter
{
    public IntroIronManState()
    {

    }

    public override void StartState()
    {
        base.StartState();

        if(characterController.idPlayer != 0)
        {
            return;
        }

        //Sound khi vao state
        AudioAssistant.Shot(StringHelper.IRON_MAN_APPEAR_SOUND);
    }
}
