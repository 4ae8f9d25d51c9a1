/// <summary>
/// Quest type ids for star completions and tower upgrades.
/// </summary>
public enum ProcessQuestTypeId
{
    ThreeStarNormalLevel = 2000,
    ThreeStarEliteLevel = 2001,
    UpgradeTower = 2004
}
