/*
 * Native rendering is reported as unavailable: IsSupported returns false and GetRenderMode returns
 * ModeNone.
 */
namespace Evmera.Framework
{
    internal static class RenderingSupport
    {
        public const int ModeNone = 0;
        public const int ModeEnabled = 1;

        public static bool IsSupported()
        {
            return false;
        }

        public static int GetRenderMode()
        {
            return ModeNone;
        }
    }
}
