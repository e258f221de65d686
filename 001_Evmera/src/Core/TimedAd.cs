namespace Evmera.Core
{
    /// <summary>
    /// An ad session on a sprite unit.
    /// </summary>
    internal class TimedAd : WebViewAd
    {
        public TimedAd(AdSessionData data) : base(data)
        {
        }
    }
}
