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
}
