// Stand-in for the Google Mobile Ads SDK: a banner. LoadAd fills unless MobileAds.NoFill is set,
// and a loaded banner shows until hidden; the positions of the banners on screen are kept in
// Showing for tests to read. This machine's screen has a density of 1.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        /// <summary>The positions of the banners showing now.</summary>
        public static readonly List<AdPosition> Showing = new List<AdPosition>();

        private readonly string adUnitId;

        private readonly AdSize size;

        private readonly AdPosition position;

        private bool loaded;

        public event EventHandler<EventArgs> OnBannerAdLoaded;

        public event EventHandler<AdErrorEventArgs> OnBannerAdLoadFailed;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId) || MobileAds.NoFill)
            {
                string reason = MobileAds.NoFill ? "No fill." : "Invalid request: no ad unit id.";
                OnBannerAdLoadFailed?.Invoke(this, new AdErrorEventArgs { AdError = new LoadAdError(reason) });
                return;
            }
            loaded = true;
            Show();
            OnBannerAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (loaded && !Showing.Contains(position))
            {
                Showing.Add(position);
            }
        }

        public void Hide()
        {
            Showing.Remove(position);
        }

        public float GetHeightInPixels()
        {
            return loaded ? size.Height : 0f;
        }
    }
}
