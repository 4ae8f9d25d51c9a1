/*
 * Builds the sky mage's states as components on the same GameObject: its own intro, the shared
 * MoveToTowerStateCharacter and its attack state, each initialised with the owning character.
 * InitDecide adds the AttackSkyMageDecide component that chooses the attack and initialises it
 * with the same character.
 */
using UnityEngine;
public class SkyMageStateController : BaseCharacterStateController
{
    public SkyMageStateController()
    {
    }

    public override void InitState()
    {
        this.introState = gameObject.AddComponent<IntroSkyMageState>();
        this.moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        this.attackState = gameObject.AddComponent<AttackSkyMageState>();

        this.introState.Init(this.characterController);
        this.moveToTowerState.Init(this.characterController);
        this.attackState.Init(this.characterController);
    }

    public override void InitDecide()
    {
        this.attackEnemyDecide = gameObject.AddComponent<AttackSkyMageDecide>();
        this.attackEnemyDecide.Init(this.characterController);
    }
}
