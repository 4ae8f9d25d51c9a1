using UnityEngine;

/// <summary>
/// Builds the fire mage's intro, move-to-tower and attack states, plus its attack decider, as
/// components on this GameObject. It initializes each one with the shared character controller.
/// </summary>
public class FireMageStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroFireMageState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackFireMageState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);

    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackFireMageDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
