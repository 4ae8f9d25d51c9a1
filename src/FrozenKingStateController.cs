/*
 * Builds this character's state set by adding the intro, move-to-tower and attack states as
 * components on the same object, then initializes each one with the character. InitDecide attaches
 * and initializes the attack-decision component.
 */
using UnityEngine;

public class FrozenKingStateController : BaseCharacterStateController
{
    //Override
    #region
    public FrozenKingStateController()
    {

    }

    public override void InitState()
    {
        // All three states are added before any of them is initialized.
        introState = gameObject.AddComponent<IntroKingFrozenState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackFrozenKingState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackFrozenKingDecide>();
        attackEnemyDecide.Init(characterController);
    }
    #endregion
}
