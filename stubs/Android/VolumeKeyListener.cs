// Stand-in for the SDK's Java class com.evmera.android.utils.VolumeKeyListener (reached through
// the Java bridge stand-in): the device's stream volumes, which the host or a test may set.
using UnityEngine;

namespace Android
{
    [JavaClass("com.evmera.android.utils.VolumeKeyListener")]
    public class VolumeKeyListener
    {
        public static int MusicVolume;
        public static int RingerVolume;
        public static int NotificationVolume;
        public static int MaxMusicVolume;

        static VolumeKeyListener()
        {
            Reset();
        }

        public static int GetMusicVolume() => MusicVolume;

        public static int GetRingerVolume() => RingerVolume;

        public static int GetNotificationVolume() => NotificationVolume;

        public static int GetMaxMusicVolume() => MaxMusicVolume;

        internal static void Reset()
        {
            MusicVolume = 8;
            RingerVolume = 5;
            NotificationVolume = 5;
            MaxMusicVolume = 15;
        }
    }
}
