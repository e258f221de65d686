using UnityEngine;

/// <summary>
/// Saved flags of the game: whether the ads were removed (1) or not (0), read from the "AdShow"
/// flag that the remove-ads purchase clears.
/// </summary>
public static class SaveGame
{
    public static int getRemoveAds()
    {
        return PlayerPrefs.GetInt("AdShow", 1) == 0 ? 1 : 0;
    }
}
