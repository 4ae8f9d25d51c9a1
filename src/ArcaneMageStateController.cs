/*
 * Builds the arcane mage's state and decision components on its own game object. InitState adds
 * the intro, move-to-tower and attack states and initialises each with the character controller.
 * InitDecide adds the attack decision component in the same way.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ArcaneMageStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroArcaneMageState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackArcaneMageState>();
        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);

    }
    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackArcaneMageDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
