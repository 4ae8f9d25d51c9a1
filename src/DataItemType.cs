/// <summary>
/// Card pieces are 0 and equipment is 1; DataController reads item rarity for EQUIPMENT and card
/// start rarity otherwise.
/// </summary>
public enum DataItemType
{
    CARD_PIECE = 0,
    EQUIPMENT = 1
}
