using UnityEngine;

/// <summary>
/// Saved flags of the game: whether the ads were removed (1) or not (0).
/// </summary>
public static class SaveGame
{
    public const string RemoveAdsKey = "RemoveAds";

    public static int getRemoveAds()
    {
        return PlayerPrefs.GetInt(RemoveAdsKey, 0);
    }
}
