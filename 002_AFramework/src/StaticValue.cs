using UnityEngine;

/// <summary>
/// The player's saved coins and hearts, and the rewards a private chest can hold.
/// </summary>
public static class StaticValue
{
    public enum privateChest
    {
        key,
        coin,
        health,
        magnet,
        skin,
        sword
    }

    /// <summary>
    /// Adds coins to the saved total; with isSave false the change is kept for this session only.
    /// </summary>
    public static void AddCoins(int value, bool isSave, bool isUpdateUI)
    {
        Add("Coin", value, isSave);
    }

    public static void AddHeart(int value, bool isSave, bool isUpdateUI)
    {
        Add("Heart", value, isSave);
    }

    private static void Add(string key, int value, bool isSave)
    {
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + value);
        if (isSave)
        {
            PlayerPrefs.Save();
        }
    }
}
