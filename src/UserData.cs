/// <summary>
/// Integer keys for user data entries: UserExp reuses BaseDataUserID.ID_EXP, and the rest are fixed
/// at 6 to 12.
/// </summary>
public enum UserData
{
    UserExp = (int)BaseDataUserID.ID_EXP,
    RankPoint = 6,
    LevelPass = 7,
    UpgradePassLevel = 8,
    Chest = 9,
    Upgrade = 10,
    PurchaseCoinCount = 11,
    PurchseStaminaCount = 12
}
