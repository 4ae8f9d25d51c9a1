/*
 * Ogre cannon intro: after the base start, the appear sound plays only for player 0.
 */
using UnityEngine;
public class IntroOrgeCanonState : IntroStateCharacter
{
    public IntroOrgeCanonState()
    {
    }

    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0) return;
        AudioAssistant.Shot(StringHelper.ORGE_APPEAR_SOUND);
    }

}
