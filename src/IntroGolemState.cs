/*
 * Golem intro: after the base start, the appear sound plays only for player 0.
 */
using UnityEngine;

public class IntroGolemState : IntroStateCharacter {
    public IntroGolemState()
    {
    }

    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0) return;
        AudioAssistant.Shot(StringHelper.GOLEM_APPEAR_SOUND);
    }

}
