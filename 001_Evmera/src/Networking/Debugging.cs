namespace Evmera.Networking
{
    /// <summary>
    /// Debug-build messages of the bid requests.
    /// </summary>
    internal static class Debugging
    {
        internal const string ImageBidResponseTimeInSeconds = "Image bid response in {0} s";

        internal const string VideoBidRequest = "Video bid request";
    }
}
