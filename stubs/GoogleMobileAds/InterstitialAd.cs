// Stand-in for the Google Mobile Ads SDK: an interstitial ad.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gives an interstitial that plays once. Load calls back before it returns, unlike the SDK,
    /// which calls back only when its load ends.
    /// </summary>
    public class InterstitialAd : FullScreenAd
    {
        private InterstitialAd()
        {
        }

        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback)
        {
            LoadAdError error = LoadError(adUnitId);
            adLoadCallback(error == null ? new InterstitialAd() : null, error);
        }

        public void Show()
        {
            Play("The ad has already been shown.");
        }
    }
}
