/*
 * Provides static wrappers that each send one Firebase Analytics event with a single string
 * parameter.
 */
using Firebase.Analytics;

public static class Analytics
{
    public static void LogEndGameWin(string nameLevel)
    {
        FirebaseAnalytics.LogEvent("end_game_win", "level", nameLevel);
    }

    public static void LogEndGameLose(string nameLevel)
    {
        FirebaseAnalytics.LogEvent("end_game_lose", "level", nameLevel);
    }

    /// <summary>
    /// Despite the name, this logs a "current_level" event on each call rather than setting a
    /// stored value.
    /// </summary>
    public static void SetCurrentLevel(string level)
    {
        FirebaseAnalytics.LogEvent("current_level", "level", level);
    }

    public static void LogDeckCurrent(string deck)
    {
        FirebaseAnalytics.LogEvent("deck_current", "deck", deck);
    }

    public static void LogClickCrossPromotion(string packageName)
    {
        FirebaseAnalytics.LogEvent("click_cross_promotion", "package_name", packageName);
    }

    public static void LogBuyItem(string item)
    {
        FirebaseAnalytics.LogEvent("buy_item", "item", item);
    }
}
