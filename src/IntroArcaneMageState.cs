/*
 * Plays the arcane mage's appear sound after the base intro starts, but only for a character whose
 * player id is 0.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroArcaneMageState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.ARCANEMAGE_APPEAR_SOUND);
    }
}
