/// <summary>
/// Great horn attack decider; it uses AttackCharacterDecide's targeting without changes.
/// </summary>
public class AttackGreatHornDecide : AttackCharacterDecide
{
}
