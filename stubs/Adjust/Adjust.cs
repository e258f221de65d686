// Stand-in for the Adjust SDK (an attribution service, not rebuilt): keeps every tracked event in
// Tracked for tests to read.
using System.Collections.Generic;

namespace com.adjust.sdk
{
    public static class Adjust
    {
        /// <summary>The events tracked so far, oldest first.</summary>
        public static readonly List<AdjustEvent> Tracked = new List<AdjustEvent>();

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            Tracked.Add(adjustEvent);
        }
    }
}
