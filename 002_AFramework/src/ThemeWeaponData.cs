using System;
using UnityEngine;

/// <summary>
/// One weapon of the skill tab: its fire skin name (also its saved key); isLocked while it cannot
/// be had yet, isUnlocked once owned; the icon a reward shows it by.
/// </summary>
[Serializable]
public class ThemeWeaponData
{
    public string fireName;
    public bool isLocked;
    public bool isUnlocked;
    public bool canTry;
    public Sprite icon;
    [NonSerialized] public bool granted;

    public bool HasTry()
    {
        return canTry && !isUnlocked;
    }
}
