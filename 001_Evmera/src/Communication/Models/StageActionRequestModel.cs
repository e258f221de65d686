/*
 * Builds the signed payload for an action taken on an ad, tagged "stage-action", carrying the ad
 * id and the destination URL.
 */
using Evmera.Communication.Models;

namespace Evmera.Communication.Models
{
    internal class StageActionRequestModel : SignedRequestModel
    {
        public string adId { get; set; }
        public string stageAction { get; set; }
        public string destinationUrl { get; set; }

        public StageActionRequestModel(string id, string url, StageActionType stageAction)
            : base("stage-action")
        {
            adId = id;
            destinationUrl = url;
            // The action is sent as the enum member's name, not its numeric value.
            this.stageAction = stageAction.ToString();
        }
    }
}
