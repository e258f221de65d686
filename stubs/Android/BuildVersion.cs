// Stand-in for the Java class android.os.Build$VERSION (reached through the Java bridge
// stand-in): the Android API level of the device.
using UnityEngine;

namespace Android
{
    [JavaClass("android.os.Build$VERSION")]
    public class BuildVersion
    {
        public static int SDK_INT = 30;

        public static string RELEASE = "11";
    }
}
