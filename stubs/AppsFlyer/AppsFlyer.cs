// Stand-in for the AppsFlyer SDK (an attribution service, not rebuilt): keeps every sent event in
// Sent for tests to read.
using System.Collections.Generic;

namespace AppsFlyerSDK
{
    public static class AppsFlyer
    {
        /// <summary>The events sent so far, oldest first.</summary>
        public static readonly List<(string Name, Dictionary<string, string> Values)> Sent = new List<(string, Dictionary<string, string>)>();

        public static void sendEvent(string eventName, Dictionary<string, string> eventValues)
        {
            Sent.Add((eventName, eventValues));
        }
    }
}
