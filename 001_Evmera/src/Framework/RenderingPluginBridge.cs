using System;
using Evmera.Native;

namespace Evmera.Framework
{
    /// <summary>
    /// Entry points for native texture updates and render events. Both calls currently return
    /// without doing anything.
    /// </summary>
    internal static class RenderingPluginBridge
    {
        private static readonly IAndroidRenderingPlugin RenderingPlugin;

        public static void IssueTextureUpdate(IntPtr textureHandle, int eventId, int width, int height, int format)
        {
        }

        public static void IssueRenderEvent(int eventId)
        {
        }
    }
}
