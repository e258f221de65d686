// Stand-in for the SDK's Java class com.evmera.android.utils.SystemLocale (reached through the
// Java bridge stand-in): answers the language of this machine.
using System.Globalization;
using UnityEngine;

namespace Android
{
    [JavaClass("com.evmera.android.utils.SystemLocale")]
    public class SystemLocale
    {
        public static string getSystemLanguage()
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        }
    }
}
