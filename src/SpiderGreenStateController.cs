/*
 * Builds the green spider's behaviour. InitState adds the intro, move-to-tower and
 * AttackSpiderGreenState components and initialises each with the same controller, and InitDecide
 * adds AttackSpiderGreenDecide, which keeps the base decision logic.
 */
using UnityEngine;

public class SpiderGreenStateController : BaseCharacterStateController
{
    public override void InitState()
	{
		introState									=	 gameObject.AddComponent<IntroSpiderGreenState>();
		moveToTowerState							=	 gameObject.AddComponent<MoveToTowerStateCharacter>();
		attackState 								= 	 gameObject.AddComponent<AttackSpiderGreenState>();
		
		introState.Init(characterController);
		moveToTowerState.Init(characterController);
		attackState.Init(characterController);
	}

	public override void InitDecide()
	{
		attackEnemyDecide										=	gameObject.AddComponent<AttackSpiderGreenDecide>();
		attackEnemyDecide.Init(characterController);
	}
}
