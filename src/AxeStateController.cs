/// <summary>
/// Builds the axe's states by adding intro, move-to-tower and axe attack components to the same
/// game object and initialising each one with the character. It also adds the axe attack decider.
/// </summary>
public class AxeStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroStateAxe>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackStateAxe>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }
    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackDecideAxe>();
        attackEnemyDecide.Init(characterController);
    }

}
