using System;

namespace Evmera.Networking
{
    /// <summary>
    /// Sends one bid request of its phase to the ad server's bid/{phase} address with its timeout.
    /// </summary>
    internal class BidRequester
    {
        private readonly BidRequestPhase phase;
        private readonly uint timeout;
        private readonly Transmitter transmitter;

        public BidRequester(BidRequestPhase phase, uint timeout, Transmitter transmitter)
        {
            this.phase = phase;
            this.timeout = timeout;
            this.transmitter = transmitter;
        }

        /// <summary>
        /// Sends with the given URL parameters; any failure, a timeout included, goes to onError.
        /// </summary>
        public void SendAsync(Action<string> onResponse, Action onError, string urlParameters)
        {
            Send(urlParameters, onResponse, onError, onError);
        }

        /// <summary>
        /// Sends without parameters; a timeout goes to onTimeout, other failures to onError.
        /// </summary>
        public void SendAsync(Action<string> onResponse, Action onError, Action onTimeout)
        {
            Send(null, onResponse, onError, onTimeout);
        }

        private void Send(string urlParameters, Action<string> onResponse, Action onError, Action onTimeout)
        {
            string path = "bid/" + phase.ToString().ToLowerInvariant() + (string.IsNullOrEmpty(urlParameters) ? "" : "?" + urlParameters);
            transmitter.Get(path, timeout, body => onResponse(System.Text.Encoding.UTF8.GetString(body)), (code, detail) =>
            {
                if (code == 0)
                {
                    onTimeout();
                }
                else
                {
                    onError();
                }
            });
        }
    }
}
