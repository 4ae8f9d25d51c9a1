/// <summary>
/// Builds the spider's states by adding intro, move-to-tower and spider attack components to this
/// game object and initialising each one with the character. It also adds the spider attack
/// decider.
/// </summary>
public class SpiderStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroSpiderState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackSpiderState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }
    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackSpiderDecide>();
        attackEnemyDecide.Init(characterController);
    }

}
