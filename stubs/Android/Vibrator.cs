// Stand-in for the Java class android.os.Vibrator (reached through the Java bridge stand-in):
// the device's vibration motor; it keeps what it was asked to play for tests to read.
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
    [JavaClass("android.os.Vibrator")]
    public class Vibrator
    {
        /// <summary>Each vibration asked for: its pattern of milliseconds (one entry for a one-shot).</summary>
        public static readonly List<long[]> Played = new List<long[]>();

        public static int Cancels { get; private set; }

        public bool hasVibrator()
        {
            return true;
        }

        public void vibrate(long milliseconds)
        {
            Played.Add(new[] { milliseconds });
        }

        public void vibrate(long[] pattern, int repeat)
        {
            Played.Add(pattern);
        }

        public void cancel()
        {
            Cancels++;
        }

        internal static void Reset()
        {
            Played.Clear();
            Cancels = 0;
        }
    }
}
