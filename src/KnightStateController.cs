/*
 * Builds the knight's behaviour components. The knight intro, move-to-tower and knight attack
 * states are added, then initialized, and AttackKnightDecide is attached as its decision.
 */
using UnityEngine;

public class KnightStateController : BaseCharacterStateController {
	public override void InitState()
	{
        introState = gameObject.AddComponent<IntroKnightState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackKnightState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
	}

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackKnightDecide>();
        attackEnemyDecide.Init(characterController);
    }

}
