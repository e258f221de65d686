// Stand-in for the Google Mobile Ads SDK: an app open ad, which can also be destroyed.
using System;

namespace GoogleMobileAds.Api
{
    public class AppOpenAd : FullScreenAd
    {
        private bool destroyed;

        private AppOpenAd()
        {
        }

        public static void Load(string adUnitId, AdRequest request, Action<AppOpenAd, LoadAdError> adLoadCallback)
        {
            LoadAdError error = LoadError(adUnitId);
            adLoadCallback(error == null ? new AppOpenAd() : null, error);
        }

        public override bool CanShowAd()
        {
            return base.CanShowAd() && !destroyed;
        }

        public void Show()
        {
            Play(destroyed ? "The ad has been destroyed." : "The ad has already been shown.");
        }

        public void Destroy()
        {
            destroyed = true;
        }
    }
}
