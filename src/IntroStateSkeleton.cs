/*
 * Runs the base intro and then plays the skeleton's appear sound, only for player 0's characters.
 */
using UnityEngine;

public class IntroStateSkeleton : IntroStateCharacter
{
    public IntroStateSkeleton()
    {
    }

    public override void StartState()
    {
        base.StartState();

        if (characterController.idPlayer != 0)
        {
            return;
        }

        AudioAssistant.Shot(StringHelper.SKELETON_APPEAR_SOUND);
    }
}
