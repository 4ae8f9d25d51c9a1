public enum UnitExchange
{
    Coin = 0,
    Stamina = 1
}
