/*
 * iOS native calls; GetUserAgent returns void, so its result cannot come back through that call's
 * return value.
 */
using Evmera.Native;

namespace Evmera
{
    public interface IIosNativeUtils : INativeClass
    {
        string GetSystemLocale ();
        void GetUserAgent ();
        void SetUnityEventListenerId (int listenerId);
        void RequestAdIdData (nint callback);
        NativeIABData RequestIABData ();
    }
}
