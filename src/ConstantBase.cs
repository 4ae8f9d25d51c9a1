/// <summary>
/// Exposes the three TypeAttack values as int constants.
/// </summary>
public static class ConstantBase
{
    public const int ATTACK_SHORT = (int)TypeAttack.ATTACK_SHORT;
    public const int ATTACK_LONG = (int)TypeAttack.ATTACK_LONG;
    public const int ATTACK_SPECIAL = (int)TypeAttack.ATTACK_SPECIAL;
}
