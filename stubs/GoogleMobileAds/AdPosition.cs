// Stand-in for the Google Mobile Ads SDK: where on the screen a banner stands.
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
