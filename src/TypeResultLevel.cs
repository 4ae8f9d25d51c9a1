public enum TypeResultLevel
{
    WIN = 0,
    LOSE = 1
}
