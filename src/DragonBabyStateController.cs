/*
 * Attaches the baby dragon's intro, move-to-tower and attack state components plus its attack
 * decision component, handing each the character controller once it is added.
 */
using UnityEngine;

public class DragonBabyStateController: BaseCharacterStateController{

	// Use this for initialization
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroBabyDragonState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackDragonState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackDragonDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
