namespace Evmera.Communication
{
    /// <summary>
    /// Message formats of the server communication.
    /// </summary>
    internal static class StringConstants
    {
        /// <summary>
        /// {0} is the error code, {1} its detail.
        /// </summary>
        internal const string ERROR_ON_CODE = "Server error {0}: {1}";
    }
}
