using System;
using Evmera.Bootstrap;

namespace Evmera.Networking
{
    /// <summary>
    /// Holds what bid requests carry: the URL parameters of the current session.
    /// </summary>
    internal class BidsProcessor
    {
        public static readonly BidsProcessor Instance = new BidsProcessor();

        public string requestUrlParameters
        {
            get
            {
                SessionHolder session = SdkBootstrap.GetCurrentSession();
                string token = session != null ? session.GetSessionInfo().Token : null;
                return "accessToken=" + Uri.EscapeDataString(token ?? string.Empty) + "&sdkVersion=" + EvmeraSettings.VERSION;
            }
        }
    }
}
