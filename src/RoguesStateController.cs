/*
 * Builds the rogue's behaviour components. The rogue intro, move-to-tower and rogue attack states
 * are added and initialized, then AttackRoguesDecide is attached.
 */
using UnityEngine;

public class RoguesStateController : BaseCharacterStateController {
	public override void InitState()
	{
        introState = gameObject.AddComponent<IntroRogueState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackRoguesState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
	}

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackRoguesDecide>();
        attackEnemyDecide.Init(characterController);
    }

}
