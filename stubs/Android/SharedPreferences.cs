// Stand-in for the Java interface android.content.SharedPreferences (reached through the Java
// bridge stand-in): the application's stored values, such as the IAB consent values a consent
// tool writes; the host or a test sets them in Values.
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
    [JavaClass("android.content.SharedPreferences")]
    public class SharedPreferences
    {
        public static readonly SharedPreferences Default = new SharedPreferences();

        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public string getString(string key, string defValue)
        {
            return Values.TryGetValue(key, out object value) ? (string)value : defValue;
        }

        public int getInt(string key, int defValue)
        {
            return Values.TryGetValue(key, out object value) ? (int)value : defValue;
        }

        internal static void Reset()
        {
            Default.Values.Clear();
        }
    }
}
