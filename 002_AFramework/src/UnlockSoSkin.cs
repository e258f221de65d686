using UnityEngine;

/// <summary>
/// Unlocks the skin and avatar sprite that passing a level gives, saved per level number.
/// </summary>
public static class UnlockSoSkin
{
    public const string Key = "SoSkin_";

    public static void UnLockSkinAndSprite(int level)
    {
        PlayerPrefs.SetInt(Key + level, 1);
    }
}
