/// <summary>
/// Reuses two DailyQuestTypeId values as badge kinds.
/// </summary>
public enum CardBadgeType
{
    DailyQuest = (int)DailyQuestTypeId.CompleteDailyQuest,
    ExtraHeroCard = (int)DailyQuestTypeId.WatchVideoReward
}
