// Stand-in for the Java class android.app.Activity (reached through the Java bridge stand-in):
// the game's activity; it hands out the device's system services.
using UnityEngine;

namespace Android
{
    [JavaClass("android.app.Activity")]
    public class Activity
    {
        private readonly Vibrator vibrator = new Vibrator();

        public object getSystemService(string name)
        {
            return name == "vibrator" ? vibrator : null;
        }

        /// <summary>The application's context: on this device the activity itself.</summary>
        public Activity getApplicationContext()
        {
            return this;
        }

        public string getPackageName()
        {
            return Application.identifier;
        }
    }
}
