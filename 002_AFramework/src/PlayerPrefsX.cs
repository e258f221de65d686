/*
 * Each method reads or writes one fixed PlayerPrefs key, and every getter falls back to 0 when its
 * key was never set. Claim times go through GetTicks, which turns the stored text back into a
 * long. The streak, point slots, points and quest counters use plain int keys. A getter and its
 * setter share the same key string, so renaming the key on only one side makes saved values read
 * as 0.
 */
using UnityEngine;

/// <summary>
/// The daily screen's saved values in PlayerPrefs: claim times (ticks, kept as text since they do
/// not fit an int), the weekly check-in streak, the claimed point slots, the mission points and
/// the quest counters.
/// </summary>
public static class PlayerPrefsX
{
    private static long GetTicks(string key)
    {
        // Shared by GetClam and GetDailyBonus. It returns 0 for a missing key, whose default "0"
        // parses to 0, and also for text that is not a whole number, such as "abc" or "1.5".
        return long.TryParse(PlayerPrefs.GetString(key, "0"), out long ticks) ? ticks : 0;
    }

    public static long GetClam()
    {
        return GetTicks("Clam");
    }

    public static void SetClam(long ticks)
    {
        PlayerPrefs.SetString("Clam", ticks.ToString());
    }

    public static long GetDailyBonus()
    {
        return GetTicks("DailyBonus");
    }

    public static void SetDailyBonus(long ticks)
    {
        PlayerPrefs.SetString("DailyBonus", ticks.ToString());
    }

    public static int GetDailyLogin()
    {
        return PlayerPrefs.GetInt("DailyLogin", 0);
    }

    /// <summary>
    /// No range is checked here, so any int is saved as given.
    /// </summary>
    public static void SetDailyLogin(int value)
    {
        PlayerPrefs.SetInt("DailyLogin", value);
    }

    public static int GetWeekly()
    {
        return PlayerPrefs.GetInt("Weekly", 0);
    }

    public static void SetWeekly(int value)
    {
        PlayerPrefs.SetInt("Weekly", value);
    }

    /// <summary>
    /// Each slot has its own key built from the index, so index 2 reads "PointClamp2"; a slot never
    /// set reads 0.
    /// </summary>
    public static int GetPointClampPrefs(int index)
    {
        return PlayerPrefs.GetInt("PointClamp" + index, 0);
    }

    public static void SetPointClampPrefs(int index, int value)
    {
        PlayerPrefs.SetInt("PointClamp" + index, value);
    }

    public static int GetPointPrefs()
    {
        return PlayerPrefs.GetInt("Point", 0);
    }

    public static void SetPointPrefs(int value)
    {
        PlayerPrefs.SetInt("Point", value);
    }

    public static int GetLevel()
    {
        return PlayerPrefs.GetInt("level", 0);
    }

    public static int GetLimitedLevel()
    {
        return PlayerPrefs.GetInt("LimitedLevel", 0);
    }

    public static int GetVideoQuest()
    {
        return PlayerPrefs.GetInt("VideoQuest", 0);
    }

    public static int GetRetryQuest()
    {
        return PlayerPrefs.GetInt("RetryQuest", 0);
    }

    public static int GetWinQuest()
    {
        return PlayerPrefs.GetInt("WinQuest", 0);
    }

    public static int GetUnlockQuest()
    {
        return PlayerPrefs.GetInt("UnlockQuest", 0);
    }

    public static int GetL2Quest()
    {
        return PlayerPrefs.GetInt("L2Quest", 0);
    }

    public static int GetL3Quest()
    {
        return PlayerPrefs.GetInt("L3Quest", 0);
    }

    /// <summary>
    /// These setters overwrite the stored count with the given value rather than adding to it.
    /// </summary>
    public static void SetQuestCount1(int value)
    {
        PlayerPrefs.SetInt("QuestCount1", value);
    }

    public static void SetQuestCount3(int value)
    {
        PlayerPrefs.SetInt("QuestCount3", value);
    }

    public static void SetQuestCount4(int value)
    {
        PlayerPrefs.SetInt("QuestCount4", value);
    }

    public static void SetQuestCount5(int value)
    {
        PlayerPrefs.SetInt("QuestCount5", value);
    }

    public static void SetQuestCount6(int value)
    {
        PlayerPrefs.SetInt("QuestCount6", value);
    }

    public static void SetQuestCount7(int value)
    {
        PlayerPrefs.SetInt("QuestCount7", value);
    }
}
