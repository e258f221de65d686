// Stand-in for the Java class com.unity3d.player.UnityPlayer (reached through the Java bridge
// stand-in): holds the current activity of this device.
using UnityEngine;

namespace Android
{
    [JavaClass("com.unity3d.player.UnityPlayer")]
    public class UnityPlayer
    {
        public static Activity currentActivity { get; private set; } = new Activity();

        internal static void Reset()
        {
            currentActivity = new Activity();
        }
    }
}
