namespace Evmera.TCF2.Core
{
    /// <summary>
    /// Keeps the latest consent values reported by the native side.
    /// </summary>
    internal static class Data
    {
        internal static ConsentRequest.TCFFeatures TCFSettings { get; private set; }

        internal static void SetTCFSettings(ConsentRequest.TCFFeatures features)
        {
            TCFSettings = features;
        }
    }
}
