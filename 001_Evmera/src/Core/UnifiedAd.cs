namespace Evmera.Core
{
    /// <summary>
    /// An ad session on a UI unit.
    /// </summary>
    internal class UnifiedAd : WebViewAd
    {
        public UnifiedAd(AdSessionData data) : base(data)
        {
        }
    }
}
