/// <summary>
/// Six named values, Gem0 through Gem5, mapped to the integers 0 to 5.
/// </summary>
public enum GemIndex
{
    Gem0 = 0,
    Gem1 = 1,
    Gem2 = 2,
    Gem3 = 3,
    Gem4 = 4,
    Gem5 = 5
}
