/// <summary>
/// Gives coin, gem and stamina the same numeric values as their BaseDataUserID entries, so the two
/// enums can be cast into each other.
/// </summary>
public enum BaseDataResourceId
{
    Coin = (int)BaseDataUserID.ID_COIN,
    Gem = (int)BaseDataUserID.ID_GEM,
    Stamina = (int)BaseDataUserID.ID_STAMINA
}
