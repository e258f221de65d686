using UnityEngine;

/// <summary>
/// Game-wide rating state: whether the player rated the game (saved), whether the rating prompt
/// may show at all, and the levels completed while not rated (saved).
/// </summary>
public static class Global
{
    public static bool showRateApp = true;

    public static bool HasRated
    {
        get => PlayerPrefs.GetInt("HasRated", 0) == 1;
        set => PlayerPrefs.SetInt("HasRated", value ? 1 : 0);
    }

    public static int timesCompleteLevel
    {
        get => PlayerPrefs.GetInt("TimesCompleteLevel", 0);
        set => PlayerPrefs.SetInt("TimesCompleteLevel", value);
    }
}
