/*
 * Registers native event callbacks, one plain and one carrying data, as raw pointers.
 */
using System;

namespace Evmera.Native
{
    public interface INativeMessageSystem : INativeClass
    {
        void SetNativeEventsCallback (IntPtr callbackDelegate);
        void SetNativeEventsCallbackWithData (IntPtr callbackDelegate);
    }
}
