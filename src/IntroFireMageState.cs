/*
 * Runs the base intro for the fire mage, then plays its appear sound only when the mage belongs to
 * player 0.
 */
using UnityEngine;

/// <summary>
/// states Intro of FireMage
/// </summary>
public class IntroFireMageState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.FIRE_MAGE_APPEAR_SOUND);
    }
}
