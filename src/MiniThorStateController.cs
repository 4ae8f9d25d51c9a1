/// <summary>
/// Builds the mini thor's states by adding intro, move-to-tower and rocket attack components to
/// this game object and initialising each one with the character. It also adds the mini thor attack
/// decider.
/// </summary>
public class MiniThorStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroMinithorState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackMiniThorState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }
    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackMiniThorDecide>();
        attackEnemyDecide.Init(characterController);
    }

}
