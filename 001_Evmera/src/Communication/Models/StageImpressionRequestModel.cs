/*
 * Builds the signed "stage-impression" payload, which adds only the ad id to the inherited token
 * and application type.
 */
using Evmera.Communication.Models;

namespace Evmera.Communication.Models
{
    internal class StageImpressionRequestModel : SignedRequestModel
    {
        public string adId { get; set; }
        
        public StageImpressionRequestModel(string id)
            : base("stage-impression")
        {
            adId = id;
        }
    }
}
