// Stand-in for NiceVibrations (a device's haptics, not rebuilt): keeps every haptic played in Played
// for tests to read.
using System.Collections.Generic;

namespace MoreMountains.NiceVibrations
{
    public static class MMVibrationManager
    {
        /// <summary>The haptics played so far, oldest first.</summary>
        public static readonly List<HapticTypes> Played = new List<HapticTypes>();

        public static void Haptic(HapticTypes type, bool defaultToRegularVibrate = false, bool alsoRumble = false)
        {
            Played.Add(type);
        }
    }
}
