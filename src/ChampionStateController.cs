/*
 * Builds the champion's intro, move-to-tower and attack states, plus its attack decider, as
 * components on this GameObject. It initializes each one with the shared character controller.
 */
using UnityEngine;

public class ChampionStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroChampion>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackChampionState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackChampionDicede>();
        attackEnemyDecide.Init(characterController);
    }
}
