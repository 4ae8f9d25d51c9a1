public enum typeOfChest
{
    COMMON_CHEST = 0,
    MYSTERY_CHEST = 1
}
