using UnityEngine;

/// <summary>
/// The language the player chose, "en" until one is saved.
/// </summary>
public static class LangMgr
{
    public const string LangKey = "Lang";

    public static string GetLang()
    {
        return PlayerPrefs.GetString(LangKey, "en");
    }
}
