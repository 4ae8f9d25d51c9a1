/*
 * Builds the bomber's components. The generic intro state, the move-to-tower state and the bomber
 * attack state are added to the game object and initialised with the character controller.
 * InitDecide adds the bomber's attack decision.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BomberStateController : BaseCharacterStateController
{
	public override void InitState()
	{
		introState = gameObject.AddComponent<IntroStateCharacter>();
		moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
		attackState = gameObject.AddComponent<AttackBomberState>();
		introState.Init(characterController);
		moveToTowerState.Init(characterController);
		attackState.Init(characterController);

	}
	public override void InitDecide()
	{
		attackEnemyDecide = gameObject.AddComponent<AttackBomberDecide>();
		attackEnemyDecide.Init(characterController);
	}
}
