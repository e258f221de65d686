/*
 * Static P/Invoke entry points into the native glbridge library for native textures and a
 * render-event function pointer. Pointer results come back as raw IntPtr values that the managed
 * side cannot check. If the library is missing on the running platform, the first call throws
 * DllNotFoundException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Evmera.Core
{
    /// <summary>
    /// Externs of the SDK's native library glbridge.
    /// </summary>
    internal static class NativeRenderBridge
    {
        [DllImport ("glbridge")]
        [MethodImpl (MethodImplOptions.PreserveSig)]
        internal static extern IntPtr GetRenderEventFunc ();

        [DllImport ("glbridge")]
        [MethodImpl (MethodImplOptions.PreserveSig)]
        internal static extern IntPtr CreateNativeTexture ();

        [DllImport ("glbridge")]
        [MethodImpl (MethodImplOptions.PreserveSig)]
        internal static extern IntPtr GetNativeTexture ();

        /// <summary>
        /// The size is an int, so one call cannot describe a buffer larger than int.MaxValue.
        /// </summary>
        [DllImport ("glbridge")]
        [MethodImpl (MethodImplOptions.PreserveSig)]
        internal static extern void SetTextureData (IntPtr target, IntPtr source, int size, IntPtr context);

        [DllImport ("glbridge")]
        [MethodImpl (MethodImplOptions.PreserveSig)]
        internal static extern void ReleaseTextures ();
    }
}
