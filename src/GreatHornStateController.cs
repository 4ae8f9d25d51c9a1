/// <summary>
/// Builds the great horn's states by adding intro, move-to-tower and great horn attack components
/// to this game object and initialising each one with the character. It also adds the great horn
/// attack decider.
/// </summary>
public class GreatHornStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroGreateHornState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackGreatHornState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }
    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackGreatHornDecide>();
        attackEnemyDecide.Init(characterController);
    }

}
