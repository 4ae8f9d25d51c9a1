/// <summary>
/// Defines the daily quest kinds, numbered from 1000, with gaps.
/// </summary>
public enum DailyQuestTypeId
{
    WinNormalLevel = 1000,
    WinEliteLevel = 1001,
    CompleteDailyQuest = 1002,
    WatchVideoReward = 1003,
    PowerUpHero = 1006,
    UpgradeTower = 1007,
    WinLevel = 1012
}
