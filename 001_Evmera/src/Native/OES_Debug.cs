using Evmera.Utility;

namespace Evmera.Native
{
    /// <summary>
    /// Debug log of the external (OES) web view textures.
    /// </summary>
    internal static class OES_Debug
    {
        private static readonly Logger logger = new Logger("OES");

        internal static void Log(string message)
        {
            logger.Debug(message);
        }
    }
}
