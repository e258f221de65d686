// Stand-in for the AppsFlyer ad revenue connector: one ad's revenue, as the game reports it.
namespace AppsFlyerSDK
{
    public class AFAdRevenueEvent
    {
        public string MonetizationNetwork { get; }

        public AppsFlyerAdRevenueMediationNetworkType MediationNetwork { get; }

        public string CurrencyCode { get; }

        public double Revenue { get; }

        public string AdUnitId { get; private set; }

        public AppsFlyerAdType AdType { get; private set; }

        public AFAdRevenueEvent(string monetizationNetwork, AppsFlyerAdRevenueMediationNetworkType mediationNetwork, string currencyCode, double revenue)
        {
            MonetizationNetwork = monetizationNetwork;
            MediationNetwork = mediationNetwork;
            CurrencyCode = currencyCode;
            Revenue = revenue;
        }

        public void setAdUnitId(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        public void setAdType(AppsFlyerAdType adType)
        {
            AdType = adType;
        }
    }
}
