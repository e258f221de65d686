// Stand-in for the Google Mobile Ads SDK: a rewarded ad, which gives the user's reward at the end
// of the ad, before it closes.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardedAd : FullScreenAd
    {
        private RewardedAd()
        {
        }

        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback)
        {
            LoadAdError error = LoadError(adUnitId);
            adLoadCallback(error == null ? new RewardedAd() : null, error);
        }

        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            Play("The ad has already been shown.", () => userRewardEarnedCallback?.Invoke(new Reward { Type = "reward", Amount = 1 }));
        }
    }
}
