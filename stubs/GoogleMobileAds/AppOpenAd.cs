// Stand-in for the Google Mobile Ads SDK: an app open ad. Load fills unless MobileAds.NoFill is
// set; Show plays the ad once and raises opened, impression, paid and closed in that order (the
// stand-in earns nothing, so the paid value is 0).
using System;

namespace GoogleMobileAds.Api
{
    public class AppOpenAd
    {
        private bool shown;

        private bool destroyed;

        public event EventHandler<EventArgs> OnAdFullScreenContentOpened;

        public event EventHandler<EventArgs> OnAdImpressionRecorded;

        public event EventHandler<AdValueEventArgs> OnAdPaid;

        public event EventHandler<EventArgs> OnAdFullScreenContentClosed;

        public event EventHandler<AdErrorEventArgs> OnAdFullScreenContentFailed;

        private AppOpenAd()
        {
        }

        public static void Load(string adUnitId, AdRequest request, Action<AppOpenAd, LoadAdError> adLoadCallback)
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
            adLoadCallback(new AppOpenAd(), null);
        }

        public bool CanShowAd()
        {
            return !shown && !destroyed;
        }

        public void Show()
        {
            if (!CanShowAd())
            {
                string reason = destroyed ? "The ad has been destroyed." : "The ad has already been shown.";
                OnAdFullScreenContentFailed?.Invoke(this, new AdErrorEventArgs { AdError = new AdError(reason) });
                return;
            }
            shown = true;
            OnAdFullScreenContentOpened?.Invoke(this, EventArgs.Empty);
            OnAdImpressionRecorded?.Invoke(this, EventArgs.Empty);
            OnAdPaid?.Invoke(this, new AdValueEventArgs { AdValue = new AdValue { CurrencyCode = "USD", Value = 0 } });
            OnAdFullScreenContentClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            destroyed = true;
        }
    }
}
