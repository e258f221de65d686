/*
 * Describes the ad traffic sent and received. AdRequestModel gathers the units, hardware, optional
 * user map and SDK version when it is constructed. AdResponseModel wraps the returned AdModel
 * list. Each AdModel becomes an AdCreative built from its first AdStageData, through
 * ToAdDescriptor. AdRenderedRequestModel reports a shown ad by its id.
 */
using System.Collections.Generic;
using System.Linq;
using Evmera.Core;

namespace Evmera.Communication.Models
{
    internal struct AdModel
    {
        public int adUnitId { get; set; }
        public string adId { get; set; }
        public AdStageData[] stages { get; set; }

        /// <summary>
        /// Any() throws on a null stages array, so this check works only when the response filled
        /// stages, even if it is empty.
        /// </summary>
        public bool IsEmpty()
        {
            return !stages.Any();
        }

        public AdCreative ToAdCreative()
        {
            // Only the first stage is used, and an empty stages array throws here, so callers
            // should check IsEmpty before converting.
            var stageData = stages[0];
            return new AdCreative
            {
                UnitId = adUnitId,
                AdId = adId,
                Items = new[]
                {
                    stageData.ToAdDescriptor()
                },
            };
        }
    }

    internal class AdRenderedRequestModel : SignedRequestModel
    {
        public string adId { get; set; }

        public AdRenderedRequestModel(string id)
            : base("ad-rendered")
        {
            adId = id;
        }
    }

    internal class AdRequestModel : SignedRequestModel
    {
        public UnitData[] adUnits { private set; get; }
        public HardwareModel hardwareDescription { private set; get; }
        public Dictionary<string, string> userDescription { get; private set; }
        public string sdkVersion { get; private set; }

        /// <summary>
        /// The units with the device, the user (unless restricted) and the SDK's version, as the
        /// login sends them.
        /// </summary>
        public AdRequestModel(UnitData[] unitModels)
            : base("ad-request")
        {
            adUnits = unitModels;
            hardwareDescription = EvmeraSettings.GetHardwareModel();
            UserData userData = EvmeraSettings.UserData;
            // The user map is null when user data is restricted or no UserData exists. Otherwise
            // it is the map built by UserData.GetModel.
            userDescription = EvmeraSettings.RestrictUserData || userData == null ? null : UserData.GetModel(userData);
            sdkVersion = EvmeraSettings.VERSION;
        }
    }

    internal class AdResponseModel : ResponseModel
    {
        public struct Data
        {
            public AdModel[] ads { get; set; }
        }

        /// <summary>
        /// The ad list is nested under data rather than placed on the response itself.
        /// </summary>
        public Data data { get; set; }
    }

    internal struct AdStageData
    {
        public string url { get; set; }
        public string adm { get; set; }
        public string name { get; set; }
        public int width { get; set; }
        public int height { get; set; }

        public AdDescriptor ToAdDescriptor()
        {
            return new AdDescriptor
            {
                ResourceUrl = url,
                Html = adm,
                Name = name,
                Width = width,
                Height = height,
                Kind = AdDescriptor.KindOf(url, adm),
            };
        }
    }
}
