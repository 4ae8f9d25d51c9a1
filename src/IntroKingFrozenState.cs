/*
 * Intro state that runs the base start and plays the appearance sound only when idPlayer is 0.
 */
using UnityEngine;

public class IntroKingFrozenState : IntroStateCharacter
{
    public IntroKingFrozenState()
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
        AudioAssistant.Shot(StringHelper.KING_FROZEN_APPEAR_SOUND);
    }
}
