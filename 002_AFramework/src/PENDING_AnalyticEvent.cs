using UnityEngine;

/// <summary>
/// Placeholder until the issue "Ads and purchases" writes AnalyticEvent.
/// </summary>
public static class AnalyticEvent
{
    public static void LogRate()
    {
        Debug.Log("AnalyticEvent: rate");
    }
}
