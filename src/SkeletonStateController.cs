/*
 * Builds the skeleton's states as components on the same GameObject: the skeleton intro, the
 * shared MoveToTowerStateCharacter and the skeleton attack state, each initialised with the owning
 * character. InitDecide adds the AttackSkeletonDecide component that chooses the attack and
 * initialises it with the same character.
 */
using UnityEngine;
public class SkeletonStateController : BaseCharacterStateController
{
    public SkeletonStateController()
    {
    }

    public override void InitState()
    {
        this.introState = gameObject.AddComponent<IntroStateSkeleton>();
        this.moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        this.attackState = gameObject.AddComponent<AttackSkeletonState>();

        this.introState.Init(this.characterController);
        this.moveToTowerState.Init(this.characterController);
        this.attackState.Init(this.characterController);
    }

    public override void InitDecide()
    {
        this.attackEnemyDecide = gameObject.AddComponent<AttackSkeletonDecide>();
        this.attackEnemyDecide.Init(this.characterController);
    }
}
