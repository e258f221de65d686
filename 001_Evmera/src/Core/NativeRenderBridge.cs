using System;
using System.Runtime.CompilerServices;

namespace Evmera.Core
{
    /// <summary>
    /// Externs with no implementation in C#; they resolve in the runtime through method
    /// implementation options.
    /// </summary>
    internal static class NativeRenderBridge
    {
        [MethodImpl (MethodImplOptions.PreserveSig)]
        internal static extern IntPtr GetRenderEventFunc ();

        [MethodImpl (MethodImplOptions.PreserveSig)]
        internal static extern IntPtr CreateNativeTexture ();

        [MethodImpl (MethodImplOptions.PreserveSig)]
        internal static extern IntPtr GetNativeTexture ();

        /// <summary>
        /// size states how much source data to copy into target.
        /// </summary>
        [MethodImpl (MethodImplOptions.PreserveSig)]
        internal static extern void SetTextureData (IntPtr target, IntPtr source, int size, IntPtr context);

        /// <summary>
        /// Releases all native textures at once, not one at a time.
        /// </summary>
        [MethodImpl (MethodImplOptions.PreserveSig)]
        internal static extern void ReleaseTextures ();
    }
}
