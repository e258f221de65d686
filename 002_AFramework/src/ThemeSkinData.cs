using System;
using UnityEngine;

/// <summary>
/// One skin of a theme: its Spine skin name (also its saved key), the zero-based level that unlocks
/// it, its coin cost, whether a try by ad is offered, its saved notice and select keys, and the
/// icon a reward shows it by.
/// </summary>
[Serializable]
public class ThemeSkinData
{
    public string themeName;
    public int level;
    public int cost;
    public bool canTry;
    public string notifName;
    public string selectName;
    public bool isUnlocked;
    public Sprite icon;
    [NonSerialized] public bool granted;
    [NonSerialized] public int currentLog;

    /// <summary>
    /// Owned when unlocked in this session or saved as owned.
    /// </summary>
    public bool IsUnlocked()
    {
        return isUnlocked || GameData.GetDataBool(themeName);
    }

    public bool HasTry()
    {
        return canTry && !IsUnlocked();
    }
}
