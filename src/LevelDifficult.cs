/// <summary>
/// Two campaign difficulties: NORMAL as 0 and ELITE as 1.
/// </summary>
public enum LevelDifficult
{
    NORMAL = 0,
    ELITE = 1
}
