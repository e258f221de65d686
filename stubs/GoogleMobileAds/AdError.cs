// Stand-in for the Google Mobile Ads SDK: why an ad could not be loaded or shown.
namespace GoogleMobileAds.Api
{
    public class AdError
    {
        private readonly string message;

        public AdError(string message)
        {
            this.message = message;
        }

        public string GetMessage()
        {
            return message;
        }
    }
}
