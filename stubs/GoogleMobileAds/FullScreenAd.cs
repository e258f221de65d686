// Stand-in for the Google Mobile Ads SDK: what its full-screen ads (app open, interstitial,
// rewarded) share. Loading fills unless MobileAds.NoFill is set; an ad plays once, to its end, and
// raises opened, impression, paid and closed in that order (the stand-in earns nothing, so the paid
// value is 0); showing it again raises failed.
using System;

namespace GoogleMobileAds.Api
{
    public abstract class FullScreenAd
    {
        private bool shown;

        public event EventHandler<EventArgs> OnAdFullScreenContentOpened;

        public event EventHandler<EventArgs> OnAdImpressionRecorded;

        public event EventHandler<AdValueEventArgs> OnAdPaid;

        public event EventHandler<EventArgs> OnAdFullScreenContentClosed;

        public event EventHandler<AdErrorEventArgs> OnAdFullScreenContentFailed;

        /// <summary>Why a load fails, or null when it fills.</summary>
        protected static LoadAdError LoadError(string adUnitId)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                return new LoadAdError("Invalid request: no ad unit id.");
            }
            return MobileAds.NoFill ? new LoadAdError("No fill.") : null;
        }

        public virtual bool CanShowAd()
        {
            return !shown;
        }

        /// <summary>Plays the ad; beforeClose runs at its end, before closed is raised.</summary>
        protected void Play(string failure, Action beforeClose = null)
        {
            if (!CanShowAd())
            {
                OnAdFullScreenContentFailed?.Invoke(this, new AdErrorEventArgs { AdError = new AdError(failure) });
                return;
            }
            shown = true;
            OnAdFullScreenContentOpened?.Invoke(this, EventArgs.Empty);
            OnAdImpressionRecorded?.Invoke(this, EventArgs.Empty);
            OnAdPaid?.Invoke(this, new AdValueEventArgs { AdValue = new AdValue { CurrencyCode = "USD", Value = 0 } });
            beforeClose?.Invoke();
            OnAdFullScreenContentClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
