// Stand-in for the Google Mobile Ads SDK: the arguments of an ad's failed event.
using System;

namespace GoogleMobileAds.Api
{
    public class AdErrorEventArgs : EventArgs
    {
        public AdError AdError { get; set; }
    }
}
