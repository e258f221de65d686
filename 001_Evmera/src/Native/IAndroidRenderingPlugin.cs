/*
 * Android rendering plugin calls: textures are sent by handle, size, integer id and scale,
 * destroyed by that id, and rendering is driven by integer event ids.
 */
using System;
using Evmera.Native.Interface;

namespace Evmera.Native
{
    public interface IAndroidRenderingPlugin : INativeClass
    {
        void DestroyTexture (int id);
        void SendTexture (IntPtr handler, int width, int height, int id, int scale);
        void NativeSetGlIssuePluginEventMethod (IntPtr glIssuePluginMethod, int renderMode);
        void NativeIssuePluginEvent (int eventId);
        void Render (int eventId);
    }
}
