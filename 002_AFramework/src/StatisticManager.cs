using UnityEngine;

/// <summary>
/// Writes the player's coin changes and why they happened to the log.
/// </summary>
public static class StatisticManager
{
    public static void WriteChangeCoin(int amount, string reason)
    {
        Debug.Log("Coin change " + amount + ": " + reason);
    }

    /// <summary>
    /// Writes a pack bought or given in game: its name, amount, item, pack kind, the level and
    /// place, the price and whether it was added or spent.
    /// </summary>
    public static void WriteChangePackInGame(string packName, string amount, string item, string packType, string level, string place, string price, string change)
    {
        Debug.Log("Pack " + change + " " + packName + " x" + amount + " (" + item + ", " + packType + ") at " + place + " " + level + " for " + price);
    }
}
