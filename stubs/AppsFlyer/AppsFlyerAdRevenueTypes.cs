// Stand-in for the AppsFlyer ad revenue connector (global namespace, as its caller names them): the
// mediation network and the ad type of a revenue event.
public enum AppsFlyerAdRevenueMediationNetworkType
{
    AppsFlyerAdRevenueMediationNetworkTypeGoogleAdMob
}

public enum AppsFlyerAdType
{
    AppsFlyerAdTypeOpenApp
}
