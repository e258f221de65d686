/*
 * Wraps game analytics events behind one shared instance: calls without parameters go through
 * AnalyticsService, calls with parameters go straight to FirebaseAnalytics, and each tracking
 * method fixes its event name and builds its parameters.
 */
using Firebase.Analytics;

/// <summary>
/// The game's analytics calls made on an instance: each goes to Firebase through AnalyticsService,
/// the event named after the call.
/// </summary>
public class AnalyticManager
{
    public static AnalyticManager Instance { get; } = new AnalyticManager();

    public void LogEvent(string eventName)
    {
        AnalyticsService.LogEvent(eventName);
    }

    public void LogEvent(string eventName, Parameter[] parameters)
    {
        FirebaseAnalytics.LogEvent(eventName, parameters);
    }

    public void StickClash_CoinADS_Show_Track()
    {
        LogEvent("StickClash_CoinADS_Show");
    }

    public void StickClash_Replay_Track()
    {
        LogEvent("StickClash_Replay");
    }

    public void StickClash_NoThank_Track(bool coinAdsTaken)
    {
        // The flag goes out as 1 or 0, since the parameter carries a number.
        LogEvent("StickClash_NoThank", new[] { new Parameter("coin_ads_taken", coinAdsTaken ? 1 : 0) });
    }

    public void StickClash_Win_x2Coin_ADS_Show_Track(int level)
    {
        LogEvent("StickClash_Win_x2Coin_ADS_Show", new[] { new Parameter("level", level) });
    }

    public void StickClash_Win_x2Coin_Track(int level)
    {
        LogEvent("StickClash_Win_x2Coin", new[] { new Parameter("level", level) });
    }

    public void LogRateApp(float star)
    {
        // The rating is cut toward zero, so 4.5 stars logs 4.
        LogEvent("rate_app", new[] { new Parameter("star", (long)star) });
    }

    public void LogRate()
    {
        // This uses the same event name as LogRateApp but carries no star.
        LogEvent("rate_app");
    }
}
