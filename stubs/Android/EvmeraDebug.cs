// Stand-in for the SDK's Java class com.evmera.android.Debug (reached through the Java bridge
// stand-in): the native debug helper, initialised with the context and activity.
using UnityEngine;

namespace Android
{
    [JavaClass("com.evmera.android.Debug")]
    public class EvmeraDebug
    {
        public static bool Initialized { get; private set; }

        public static void Initialize(object context, object activity)
        {
            Initialized = context != null;
        }

        internal static void Reset()
        {
            Initialized = false;
        }
    }
}
