using System;

/// <summary>
/// One weapon of the skill tab: its fire skin name (also its saved key); isLocked while it cannot
/// be had yet, isUnlocked once owned.
/// </summary>
[Serializable]
public class ThemeWeaponData
{
    public string fireName;
    public bool isLocked;
    public bool isUnlocked;
    public bool canTry;
    [NonSerialized] public bool flag;

    public bool HasTry()
    {
        return canTry && !isUnlocked;
    }
}
