/*
 * Registers native-to-managed log callbacks, with and without stack traces, as raw pointers.
 */
using System;

namespace Evmera.Native
{
    public interface INativeLogger : INativeClass
    {
        void SetNativeDebugCallback (IntPtr callbackDelegate);
        void SetNativeDebugWithStackTraceCallback (IntPtr callbackDelegate);
    }
}
