/// <summary>
/// Numbers the user's basic resources, 0 to 5, from coin to mystery key.
/// </summary>
public enum BaseDataUserID
{
    ID_COIN = 0,
    ID_GEM = 1,
    ID_STAMINA = 2,
    ID_EXP = 3,
    ID_COMMON_KEY = 4,
    ID_MYSTERY_KEY = 5
}
