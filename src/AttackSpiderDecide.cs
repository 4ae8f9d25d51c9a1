/// <summary>
/// Spider attack decider; it uses AttackCharacterDecide's targeting without changes.
/// </summary>
public class AttackSpiderDecide : AttackCharacterDecide
{
}
