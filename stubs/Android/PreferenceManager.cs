// Stand-in for the Java class android.preference.PreferenceManager (reached through the Java
// bridge stand-in): hands out the application's default shared preferences.
using UnityEngine;

namespace Android
{
    [JavaClass("android.preference.PreferenceManager")]
    public class PreferenceManager
    {
        public static SharedPreferences getDefaultSharedPreferences(object context)
        {
            return SharedPreferences.Default;
        }
    }
}
