/*
 * Builds the warrior's behaviour components. Its intro, move-to-tower and warrior attack states
 * are added and initialized, and AttackWarriorDecide serves as its decision.
 */
using UnityEngine;

public class HumanWarriorStateController : BaseCharacterStateController {
	public override void InitState()
	{
        introState = gameObject.AddComponent<IntroWarriorState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackWarriorState>();

        // Each state is initialized only after all three have been added.
        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
	}

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackWarriorDecide>();
        attackEnemyDecide.Init(characterController);
    }

}
