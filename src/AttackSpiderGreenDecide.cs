/// <summary>
/// Adds nothing to AttackCharacterDecide, and SpiderGreenStateController uses it as the green
/// spider's attack decision.
/// </summary>
public class AttackSpiderGreenDecide : AttackCharacterDecide
{
    
}
