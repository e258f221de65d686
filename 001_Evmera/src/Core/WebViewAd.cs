using Evmera.Core3;
using UnityEngine;

namespace Evmera.Core
{
    /// <summary>
    /// One ad session on a unit: the ad and its creative, what was last measured of its view and
    /// the times it has been live, rendered and viewed, in milliseconds.
    /// </summary>
    internal class WebViewAd : AdBase
    {
        private float liveSince = -1f;

        private float viewSegmentStart = -1f;

        private float lastSample = -1f;

        private float viewSeconds;

        private float renderedSeconds;

        private int fovSamples;

        private long fovSum;

        public WebViewAd(AdSessionData data)
        {
            UnitId = data.UnitId;
            AdId = data.AdId;
            PlacementId = data.PlacementId;
            Log = new VisibilityLog();
            Log.Reset();
        }

        public int UnitId { get; }

        public string AdId { get; }

        public string PlacementId { get; }

        public AdCreative Creative { get; set; }

        public AdDescriptor Descriptor { get; set; }

        public VisibilityLog Log { get; }

        public bool IsInView { get; private set; }

        public bool WasViewed { get; set; }

        /// <summary>
        /// Share of the screen the unit covers, in percent.
        /// </summary>
        public int FovCoverage { get; private set; }

        public int MaxFov { get; private set; }

        public int AverageFov => fovSamples > 0 ? (int)(fovSum / fovSamples) : 0;

        /// <summary>
        /// Percent of the unit hidden by what is in front of it.
        /// </summary>
        public int BlockingOpacity { get; set; }

        /// <summary>
        /// Brightness of the light on the unit, in percent (100 for unlit units).
        /// </summary>
        public int LightCondition { get; set; } = 100;

        public long TotalLiveTime => liveSince < 0f ? 0L : Milliseconds(Time.realtimeSinceStartup - liveSince);

        public long TotalViewTime => Milliseconds(viewSeconds);

        public long TotalRenderedOnScreenTime => Milliseconds(renderedSeconds);

        public long LongestViewSegment { get; private set; }

        public long TotalTimeInWebView { get; set; }

        /// <summary>
        /// How many times the unit came back into view after leaving it.
        /// </summary>
        public int BounceBack { get; private set; }

        /// <summary>
        /// The ad went live on its unit (its texture shown).
        /// </summary>
        public void MarkLive()
        {
            liveSince = Time.realtimeSinceStartup;
            lastSample = liveSince;
        }

        /// <summary>
        /// Takes one visibility sample covering the time since the last one (since it went live).
        /// </summary>
        public void AddSample(bool inView, bool rendered, int fovCoverage)
        {
            float now = Time.realtimeSinceStartup;
            float seconds = lastSample < 0f ? 0f : now - lastSample;
            lastSample = now;
            if (rendered)
            {
                renderedSeconds += seconds;
            }
            if (inView)
            {
                viewSeconds += seconds;
                FovCoverage = fovCoverage;
                MaxFov = Mathf.Max(MaxFov, fovCoverage);
                fovSum += fovCoverage;
                fovSamples++;
                if (!IsInView)
                {
                    if (WasViewed)
                    {
                        BounceBack++;
                    }
                    viewSegmentStart = now - seconds;
                }
                LongestViewSegment = System.Math.Max(LongestViewSegment, Milliseconds(now - viewSegmentStart));
            }
            IsInView = inView;
        }

        private static long Milliseconds(float seconds)
        {
            return (long)Mathf.Round(seconds * 1000f);
        }
    }
}
