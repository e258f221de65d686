// Stand-in for the Google Mobile Ads SDK (an ad service, not rebuilt).
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
    }
}
