/*
 * Puts the archer's intro, attack and decision components into the shared state machine and keeps
 * the generic move-to-tower state. All three states are added before any Init runs, because the
 * move state's Init links to attackState.
 */
using UnityEngine;

public class ArcherStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState      = gameObject.AddComponent<IntroArcherState>();
        moveToTowerState= gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState     = gameObject.AddComponent<AttackArcherState>();
        introState.Init        (characterController);
        moveToTowerState.Init  (characterController);
        attackState.Init       (characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide         = gameObject.AddComponent<AttackArcherDecide>();
        attackEnemyDecide.Init    (characterController);
    }

}
