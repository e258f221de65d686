// Stand-in for the Google Mobile Ads SDK: what Initialize reports when it is done.
namespace GoogleMobileAds.Api
{
    public class InitializationStatus
    {
    }
}
