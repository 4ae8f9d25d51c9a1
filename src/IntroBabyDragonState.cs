/*
 * Runs the base intro and plays the appear sound only for player 0's dragon.
 */
using UnityEngine;

public class IntroBabyDragonState : IntroStateCharacter {

    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.BABY_DRAGON_APPEAR_SOUND);
    }
}
