// Stand-in for the Google Mobile Ads SDK: what a rewarded ad gives the user.
namespace GoogleMobileAds.Api
{
    public class Reward
    {
        public string Type { get; set; }

        public double Amount { get; set; }
    }
}
