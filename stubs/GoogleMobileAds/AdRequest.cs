// Stand-in for the Google Mobile Ads SDK: a request for an ad, with no targeting.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
