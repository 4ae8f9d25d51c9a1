/// <summary>
/// Frozen king attack decider; it uses AttackCharacterDecide's targeting without changes.
/// </summary>
public class AttackFrozenKingDecide : AttackCharacterDecide
{
}
