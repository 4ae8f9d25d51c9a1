/// <summary>
/// Axe attack decider; all targeting logic comes unchanged from AttackCharacterDecide.
/// </summary>
public class AttackDecideAxe : AttackCharacterDecide
{
}
