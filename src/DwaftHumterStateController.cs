using UnityEngine;

/// <summary>
/// Builds the dwarf hunter's intro, move-to-tower and attack states, plus its attack decider, as
/// components on this GameObject. It initializes each one with the shared character controller.
/// </summary>
public class DwaftHumterStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroHunterState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackDwaftHumterState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);

    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackDwaftHumterDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
