/*
 * Builds the centaur's behaviour. InitState adds the intro, move-to-tower and attack state
 * components and initialises each with the same controller, and InitDecide adds
 * AttackCentaurDecide.
 */
using UnityEngine;
public class CentaurStateController : BaseCharacterStateController
{
	public override void InitState()
	{
		introState									=	 gameObject.AddComponent<IntroCentaurState>();
		moveToTowerState							=	 gameObject.AddComponent<MoveToTowerStateCharacter>();
		attackState 								= 	 gameObject.AddComponent<AttackCentaureState>();
		
		introState.Init(characterController);
		moveToTowerState.Init(characterController);
		attackState.Init(characterController);
	}

	public override void InitDecide()
	{
		attackEnemyDecide										=	gameObject.AddComponent<AttackCentaurDecide>();
		attackEnemyDecide.Init(characterController);
	}
}
