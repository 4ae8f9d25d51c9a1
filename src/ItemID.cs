/*
 * Declares QuasaNex.ItemID, whose StaminaRecover takes its number from
 * UserData.PurchseStaminaCount.
 */
namespace QuasaNex
{
    public enum ItemID
    {
        StaminaRecover = (int)UserData.PurchseStaminaCount
    }
}
