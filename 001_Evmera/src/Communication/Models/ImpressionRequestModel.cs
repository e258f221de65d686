/*
 * Builds the signed "ad-impression" request body by copying an ad's identifier, placement and
 * visibility measurements into lowercase-named properties.
 */
using Evmera.Core;

namespace Evmera.Communication.Models
{
    internal class ImpressionRequestModel : SignedRequestModel
    {
        public string adId { get; set; }
        public int fovCoverage { get; set; }
        public int blockingOpacity { get; set; }
        public int lightCondition { get; set; }
        public string adPlacementId { get; set; }

        /// <summary>
        /// Values are read once here, so later changes to the ad do not reach this model.
        /// </summary>
        public ImpressionRequestModel(WebViewAd ad)
            : base("ad-impression")
        {
            adId = ad.AdId;
            fovCoverage = ad.FovCoverage;
            blockingOpacity = ad.BlockingOpacity;
            lightCondition = ad.LightCondition;
            adPlacementId = ad.PlacementId;
        }
    }
}
