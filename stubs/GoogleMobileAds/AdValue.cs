// Stand-in for the Google Mobile Ads SDK: what an ad impression earned, in micros of the currency.
namespace GoogleMobileAds.Api
{
    public class AdValue
    {
        public string CurrencyCode { get; set; }

        public long Value { get; set; }
    }
}
