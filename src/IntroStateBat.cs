/*
 * Runs the base intro, adding the appear sound only for player 0's bats.
 */
using UnityEngine;

public class IntroStateBat : IntroStateCharacter {
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.BAT_APPEAR_SOUND);
    }
}
