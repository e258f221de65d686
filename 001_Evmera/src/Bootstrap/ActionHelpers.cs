using System;
using Evmera.Networking;
using Evmera.Utility;
using UnityEngine;
using Logger = Evmera.Utility.Logger;

namespace Evmera.Bootstrap
{
    internal static class ActionHelpers
    {
        /// <summary>
        /// Sends an Info-phase bid with a 5000 ms timeout. b runs on a response and c on failure;
        /// either may be null.
        /// </summary>
        internal static void RunPair(Action b, Action c)
        {
            if (Debug.isDebugBuild)
            {
                new Logger(typeof(BidsProcessor).Name).Debug("Bid request");
            }
            // The response itself is discarded; callers only learn that a response arrived.
            new BidRequester(BidRequestPhase.Info, 5000U, new Transmitter()).SendAsync(response =>
            {
                if (b != null)
                {
                    b();
                }
            }, delegate ()
            {
                if (c != null)
                {
                    c();
                }
            }, BidsProcessor.Instance.requestUrlParameters);
        }

        /// <summary>
        /// Sends an Image-phase bid, which does not pass the URL parameters. b, c and d are the
        /// three outcome callbacks, and each may be null.
        /// </summary>
        internal static void RunTriple(Action b, Action c, Action d)
        {
            // The start time is captured before sending, so the debug log reports the full round
            // trip for every outcome.
            var start = UtilityUnityScheduler.Instance.GetTime();
            new BidRequester(BidRequestPhase.Image, 5000U, new Transmitter()).SendAsync(response =>
            {
                Action action = b;
                if (action != null)
                {
                    action();
                }

                // The user callback always runs before this early return, so timing is logged only
                // in debug builds.
                if (!Debug.isDebugBuild)
                {
                    return;
                }

                new Logger(typeof(BidsProcessor).Name).Debug(string.Format(Debugging.ImageBidResponseTimeInSeconds, UtilityUnityScheduler.Instance.GetTime() - start));
            }, delegate
            {
                Action action = c;
                if (action != null)
                {
                    action();
                }

                if (!Debug.isDebugBuild)
                {
                    return;
                }

                new Logger(typeof(BidsProcessor).Name).Debug(string.Format(Debugging.ImageBidResponseTimeInSeconds, UtilityUnityScheduler.Instance.GetTime() - start));
            }, delegate
            {
                Action action = d;
                if (action != null)
                {
                    action();
                }

                if (!Debug.isDebugBuild)
                {
                    return;
                }

                new Logger(typeof(BidsProcessor).Name).Debug(string.Format(Debugging.ImageBidResponseTimeInSeconds, UtilityUnityScheduler.Instance.GetTime() - start));
            });
        }

        /// <summary>
        /// Sends a Video-phase bid. Failure is ignored silently, so b runs only when a response
        /// arrives.
        /// </summary>
        internal static void RunSingle(Action b)
        {
            if (Debug.isDebugBuild)
            {
                new Logger(typeof(BidsProcessor).Name).Debug(Debugging.VideoBidRequest);
            }
            new BidRequester(BidRequestPhase.Video, 5000U, new Transmitter()).SendAsync(response =>
            {
                if (b != null)
                {
                    b();
                }
            }, delegate () { }, BidsProcessor.Instance.requestUrlParameters);
        }
    }
}
