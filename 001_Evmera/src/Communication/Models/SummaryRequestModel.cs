/*
 * Copies per-ad viewing metrics from a WebViewAd into SummaryData values and batches them into one
 * signed "post-impression-summary" request. Each SummaryData holds copies of the ad's values at
 * construction, so later changes to the ad don't alter it.
 */
using Evmera.Communication.Models;
using Evmera.Core;

namespace Evmera.Communication.Models
{
    internal struct SummaryData
    {
        public string adId { get; private set; }
        public long totalViewTime { get; private set; }
        public long totalLiveTime { get; private set; }
        public long totalRenderedOnScreenTime { get; private set; }
        public long lengthOfRegisteredViewSegment { get; private set; }
        public long totalTimeInWebView { get; private set; }

        public int averageFOV { get; private set; }
        public int maxFOV { get; private set; }
        public int bounceBack { get; private set; }

        /// <summary>
        /// Calling this() zero-initialises the struct first, which lets the auto-properties be
        /// assigned inside a struct constructor.
        /// </summary>
        public SummaryData(WebViewAd ad) : this()
        {
            adId = ad.AdId;
            totalViewTime = ad.TotalViewTime;
            totalLiveTime = ad.TotalLiveTime;
            totalRenderedOnScreenTime = ad.TotalRenderedOnScreenTime;
            // The field is named lengthOfRegisteredViewSegment but is filled from the ad's longest
            // view segment.
            lengthOfRegisteredViewSegment = ad.LongestViewSegment;
            totalTimeInWebView = ad.TotalTimeInWebView;
            averageFOV = ad.AverageFov;
            maxFOV = ad.MaxFov;
            bounceBack = ad.BounceBack;
        }
    }
    internal class SummaryRequestModel : SignedRequestModel
    {
        public SummaryData[] impressions { get; private set; }

        public SummaryRequestModel(SummaryData[] dataList)
            : base("post-impression-summary")
        {
            // The array is kept by reference, so later changes to its elements show up in this
            // request.
            impressions = dataList;
        }
    }
}
