/*
 * Builds this character's states by adding intro, move-to-tower and attack components to the
 * object and initializing each with the character. It also attaches the decision component that
 * picks targets.
 */
using UnityEngine;

public class IronManStateController : BaseCharacterStateController
{
    //Override
    #region
    public IronManStateController()
    {

    }

    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroIronManState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackIronManState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackIronManDecide>();
        attackEnemyDecide.Init(characterController);
    }
    #endregion
}
