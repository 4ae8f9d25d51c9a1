public enum TypeAttack
{
    ATTACK_SHORT = 0,
    ATTACK_LONG = 1,
    ATTACK_SPECIAL = 2
}
