// Stand-in for the Google Mobile Ads SDK: the arguments of an ad's paid event.
using System;

namespace GoogleMobileAds.Api
{
    public class AdValueEventArgs : EventArgs
    {
        public AdValue AdValue { get; set; }
    }
}
