// Stand-in for the AppsFlyer ad revenue connector (global namespace, as its caller names it): keeps
// every logged revenue event in Logged for tests to read.
using System.Collections.Generic;
using AppsFlyerSDK;

public static class AppsFlyerAdRevenue
{
    /// <summary>The revenue events logged so far, oldest first.</summary>
    public static readonly List<AFAdRevenueEvent> Logged = new List<AFAdRevenueEvent>();

    public static void logAdRevenue(AFAdRevenueEvent adRevenueEvent)
    {
        Logged.Add(adRevenueEvent);
    }
}
