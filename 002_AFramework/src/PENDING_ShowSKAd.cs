using UnityEngine;

/// <summary>
/// Placeholder until the issue "Ads and purchases" writes ShowSKAd.
/// </summary>
public static class ShowSKAd
{
    public static void WinGameEvent()
    {
        Debug.Log("ShowSKAd: win game");
    }
}
