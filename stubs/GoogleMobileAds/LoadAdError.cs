// Stand-in for the Google Mobile Ads SDK: why an ad load failed.
namespace GoogleMobileAds.Api
{
    public class LoadAdError : AdError
    {
        public LoadAdError(string message) : base(message)
        {
        }
    }
}
