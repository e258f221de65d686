using UnityEngine;

namespace Evmera.Native
{
    /// <summary>
    /// Device values read through the native side.
    /// </summary>
    internal static class NativeBinding
    {
        /// <summary>
        /// True when the user limits ad tracking; the hardware model's limitedAdTracking. Answers
        /// false where the platform reports nothing.
        /// </summary>
        internal static bool GetLimitTracking()
        {
            return EvmeraSettings.GetHardwareModel().limitedAdTracking;
        }
    }
}
