/// <summary>
/// Placeholder until the issue "Ads and purchases" writes ShowInterData: wins counted for the
/// interstitial interval.
/// </summary>
public static class ShowInterData
{
    public static int countWon;
}
