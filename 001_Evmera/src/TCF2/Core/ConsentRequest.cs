namespace Evmera.TCF2.Core
{
    /// <summary>
    /// The consent (IAB TCF) values the native consent callbacks report.
    /// </summary>
    internal static class ConsentRequest
    {
        internal struct TCFFeatures
        {
            public bool hasConsentsAndLiNoPrecise;
            public int tcfPolicyVersion;
            public string gdprApplies;
            public string message;
        }
    }
}
