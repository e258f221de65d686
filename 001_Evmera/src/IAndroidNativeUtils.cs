/*
 * Android native calls that request ad ID data through a callback pointer and return IAB data.
 */
using Evmera.Native;

namespace Evmera
{
    public interface IAndroidNativeUtils : INativeClass
    {
        void RequestAdIdData(nint callback);
        NativeIABData RequestIABData ();
    }
}
