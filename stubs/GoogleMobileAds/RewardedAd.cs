// Stand-in for the Google Mobile Ads SDK: a rewarded ad. Load fills unless MobileAds.NoFill is set;
// Show plays the ad once to its end and raises opened, impression, paid, the user's reward and
// closed in that order (the stand-in earns nothing, so the paid value is 0).
using System;

namespace GoogleMobileAds.Api
{
    public class RewardedAd
    {
        private bool shown;

        public event EventHandler<EventArgs> OnAdFullScreenContentOpened;

        public event EventHandler<EventArgs> OnAdImpressionRecorded;

        public event EventHandler<AdValueEventArgs> OnAdPaid;

        public event EventHandler<EventArgs> OnAdFullScreenContentClosed;

        public event EventHandler<AdErrorEventArgs> OnAdFullScreenContentFailed;

        private RewardedAd()
        {
        }

        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                adLoadCallback(null, new LoadAdError("Invalid request: no ad unit id."));
                return;
            }
            if (MobileAds.NoFill)
            {
                adLoadCallback(null, new LoadAdError("No fill."));
                return;
            }
            adLoadCallback(new RewardedAd(), null);
        }

        public bool CanShowAd()
        {
            return !shown;
        }

        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            if (shown)
            {
                OnAdFullScreenContentFailed?.Invoke(this, new AdErrorEventArgs { AdError = new AdError("The ad has already been shown.") });
                return;
            }
            shown = true;
            OnAdFullScreenContentOpened?.Invoke(this, EventArgs.Empty);
            OnAdImpressionRecorded?.Invoke(this, EventArgs.Empty);
            OnAdPaid?.Invoke(this, new AdValueEventArgs { AdValue = new AdValue { CurrencyCode = "USD", Value = 0 } });
            userRewardEarnedCallback?.Invoke(new Reward { Type = "reward", Amount = 1 });
            OnAdFullScreenContentClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
