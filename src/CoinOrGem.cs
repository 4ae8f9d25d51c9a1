/// <summary>
/// Picks one of two currencies, coin or gem.
/// </summary>
public enum CoinOrGem
{
    Coin = 0,
    Gem = 1
}
