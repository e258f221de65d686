// Stand-in for the Google Mobile Ads SDK (an ad service, not rebuilt): initialises at once and
// holds the fill switch a test may turn off.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>Set by a test: while true every ad load answers "no fill".</summary>
        public static bool NoFill;

        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            initCompleteAction?.Invoke(new InitializationStatus());
        }
    }
}
