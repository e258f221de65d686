using System;

/// <summary>
/// Placeholder until the issue "Ads and purchases" writes AdsController: an interstitial at an
/// interval, and a rewarded ad that fills and rewards.
/// </summary>
public class AdsController : SingletonMonoBehaviour<AdsController>
{
    public int intervalShown;

    public void ShowInterval()
    {
        intervalShown++;
    }

    public void ShowRewardedAd(Action onRewarded)
    {
        onRewarded?.Invoke();
    }
}
