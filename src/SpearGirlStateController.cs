/*
 * Builds the spear girl's states as components on the same GameObject: her own intro, the shared
 * MoveToTowerStateCharacter and her attack state, each initialised with the owning character.
 * InitDecide adds the AttackSpearGirlDecide component that chooses the attack and initialises it
 * with the same character.
 */
using UnityEngine;
public class SpearGirlStateController : BaseCharacterStateController
{
    public SpearGirlStateController()
    {

    }

    public override void InitState()
    {
        this.introState = gameObject.AddComponent<IntroSpearGirlState>();
        this.moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        this.attackState = gameObject.AddComponent<AttackSpearGirlState>();

        this.introState.Init(this.characterController);
        this.moveToTowerState.Init(this.characterController);
        this.attackState.Init(this.characterController);
    }

    public override void InitDecide()
    {
        this.attackEnemyDecide = gameObject.AddComponent<AttackSpearGirlDecide>();
        this.attackEnemyDecide.Init(this.characterController);
    }
}
