// Placeholder until issue 3 (Ads and purchases) lands AnalyticManager: only the members the
// stick-clash mode calls.
public class AnalyticManager : SingletonMonoBehaviour<AnalyticManager>
{
    public void LogEvent(string eventName)
    {
    }

    public void StickClash_CoinADS_Show_Track()
    {
    }

    public void StickClash_Replay_Track()
    {
    }

    public void StickClash_NoThank_Track(bool isWatchedAds)
    {
    }

    public void StickClash_Win_x2Coin_ADS_Show_Track(int level)
    {
    }

    public void StickClash_Win_x2Coin_Track(int level)
    {
    }
}
