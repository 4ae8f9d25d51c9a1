/*
 * Builds the golem's behaviour components. Its intro, move-to-tower and golem attack states are
 * added to this GameObject and then initialized with the character, followed by its attack
 * decision.
 */
using UnityEngine;

public class GolemStateController : BaseCharacterStateController {
	public override void InitState()
	{
        introState = gameObject.AddComponent<IntroGolemState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackGolemState>();

        // Each state is initialized only after all three have been added.
        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
	}

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackGolemDecide>();
        attackEnemyDecide.Init(characterController);
    }

}
