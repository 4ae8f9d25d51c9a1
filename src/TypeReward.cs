public enum TypeReward
{
    BASE_DATA = 0,
    CARD = 1
}
