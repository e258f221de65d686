using UnityEngine;

/// <summary>
/// Reports the player's progress for ad attribution: every win is counted, and the fifth, tenth,
/// ... thirtieth send their Adjust milestone.
/// </summary>
public static class ShowSKAd
{
    public static void WinGameEvent()
    {
        int wins = PlayerPrefs.GetInt("SKAdWins", 0) + 1;
        PlayerPrefs.SetInt("SKAdWins", wins);
        string[] milestones =
        {
            AdjustEventToken.lv5_completed, AdjustEventToken.lv10_completed, AdjustEventToken.lv15_completed,
            AdjustEventToken.lv20_completed, AdjustEventToken.lv25_completed, AdjustEventToken.lv30_completed
        };
        if (wins % 5 == 0 && wins <= 30)
        {
            AnalyticsService.AdjustTrackEvent(milestones[wins / 5 - 1]);
        }
    }
}
