/*
 * Adds Android page-started and create callbacks, plus a custom render-event function pointer, to
 * the shared bridge.
 */
using System;

namespace Evmera.Native
{
    public interface IAndroidWebViewTextureBridge : IWebViewTextureBridge
    {
        void SetOnPageStarted (IntPtr ptr, IntPtr onPageStartedDelegate);
        void SetOnCreate (IntPtr ptr, IntPtr onCreateDelegate);
        IntPtr GetCustomRenderEventFunc();
    }
}
