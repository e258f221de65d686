using UnityEngine;

/// <summary>
/// Saved values read as properties: VFX is 1 while a boss's hit effects play, else 0.
/// </summary>
public static class MyPlayerPrefs
{
    public static int VFX
    {
        get
        {
            return PlayerPrefs.GetInt("VFX", 0);
        }
        set
        {
            PlayerPrefs.SetInt("VFX", value);
        }
    }
}
