using System;
using Evmera.Native;

namespace Evmera.Framework
{
    /// <summary>
    /// Entry points for native texture updates and render events, passed to the Android
    /// rendering plugin when the platform has one.
    /// </summary>
    internal static class RenderingPluginBridge
    {
        private static readonly IAndroidRenderingPlugin RenderingPlugin;

        public static void IssueTextureUpdate(IntPtr textureHandle, int eventId, int width, int height, int format)
        {
            if (RenderingPlugin != null)
            {
                RenderingPlugin.SendTexture(textureHandle, width, height, eventId, format);
            }
        }

        public static void IssueRenderEvent(int eventId)
        {
            if (RenderingPlugin != null)
            {
                RenderingPlugin.NativeIssuePluginEvent(eventId);
            }
        }
    }
}
