namespace Evmera.Networking
{
    /// <summary>
    /// The stage of a bid a request asks for.
    /// </summary>
    internal enum BidRequestPhase
    {
        Info,
        Image,
        Video
    }
}
