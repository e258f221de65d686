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
        /// Sends an Info-phase bid with a 5000 ms timeout. onResponse runs on a response and onError on failure;
        /// either may be null.
        /// </summary>
        internal static void SendInfoBid(Action onResponse, Action onError)
        {
            if (Debug.isDebugBuild)
            {
                new Logger(typeof(BidsProcessor).Name).Debug("Bid request");
            }
            // The response itself is discarded; callers only learn that a response arrived.
            new BidRequester(BidRequestPhase.Info, 5000U, new Transmitter()).SendAsync(response =>
            {
                if (onResponse != null)
                {
                    onResponse();
                }
            }, delegate ()
            {
                if (onError != null)
                {
                    onError();
                }
            }, BidsProcessor.Instance.requestUrlParameters);
        }

        /// <summary>
        /// Sends an Image-phase bid, which does not pass the URL parameters. onResponse, onError and onTimeout are the
        /// three outcome callbacks, and each may be null.
        /// </summary>
        internal static void SendImageBid(Action onResponse, Action onError, Action onTimeout)
        {
            // The start time is captured before sending, so the debug log reports the full round
            // trip for every outcome.
            var start = UtilityUnityScheduler.Instance.GetTime();
            new BidRequester(BidRequestPhase.Image, 5000U, new Transmitter()).SendAsync(response =>
            {
                if (onResponse != null)
                {
                    onResponse();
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
                if (onError != null)
                {
                    onError();
                }

                if (!Debug.isDebugBuild)
                {
                    return;
                }

                new Logger(typeof(BidsProcessor).Name).Debug(string.Format(Debugging.ImageBidResponseTimeInSeconds, UtilityUnityScheduler.Instance.GetTime() - start));
            }, delegate
            {
                if (onTimeout != null)
                {
                    onTimeout();
                }

                if (!Debug.isDebugBuild)
                {
                    return;
                }

                new Logger(typeof(BidsProcessor).Name).Debug(string.Format(Debugging.ImageBidResponseTimeInSeconds, UtilityUnityScheduler.Instance.GetTime() - start));
            });
        }

        /// <summary>
        /// Sends a Video-phase bid. Failure is ignored silently, so onResponse runs only when a response
        /// arrives.
        /// </summary>
        internal static void SendVideoBid(Action onResponse)
        {
            if (Debug.isDebugBuild)
            {
                new Logger(typeof(BidsProcessor).Name).Debug(Debugging.VideoBidRequest);
            }
            new BidRequester(BidRequestPhase.Video, 5000U, new Transmitter()).SendAsync(response =>
            {
                if (onResponse != null)
                {
                    onResponse();
                }
            }, delegate () { }, BidsProcessor.Instance.requestUrlParameters);
        }
    }
}
