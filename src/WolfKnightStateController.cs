/*
 * Builds the wolf knight's components. Its own intro state, the shared move-to-tower state and its
 * attack state are added to the game object and initialised with the character controller.
 * InitDecide adds the wolf knight's attack decision.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WolfKnightStateController : BaseCharacterStateController
{
	public override void InitState()
	{
		introState = gameObject.AddComponent<IntroWolfKnightState>();
		moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
		attackState = gameObject.AddComponent<AttackWolfKnightState>();
		introState.Init(characterController);
		moveToTowerState.Init(characterController);
		attackState.Init(characterController);
	   
	}
	
	public override void InitDecide()
	{
		attackEnemyDecide = gameObject.AddComponent<AttackWolfKnightDecide>();
		attackEnemyDecide.Init(characterController);
	}
}
