/*
 * Attaches the bat's intro, move-to-tower and attack state components plus its attack decision
 * component to this GameObject, handing each the character controller once it is added.
 */
using UnityEngine;

public class BatStateController : BaseCharacterStateController {
    // Use this for initialization
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroStateBat>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackBatState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackBatDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
