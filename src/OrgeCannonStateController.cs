/*
 * Builds the ogre cannon's behaviour components. The cannon intro, move-to-tower and cannon attack
 * states are added and initialized, then AttackCannonDecide is attached.
 */
using UnityEngine;

public class OrgeCannonStateController : BaseCharacterStateController {
	public override void InitState()
	{
        introState = gameObject.AddComponent<IntroOrgeCanonState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackCannonState>();

        // Each state is initialized only after all three have been added.
        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
	}

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackCannonDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
