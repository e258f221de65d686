// Stand-in for the SDK's Java class com.evmera.android.utils.UserAgentGenerator (reached through
// the Java bridge stand-in): once created with a context it answers a web user agent built from
// this machine's system.
using System.Runtime.InteropServices;
using UnityEngine;

namespace Android
{
    [JavaClass("com.evmera.android.utils.UserAgentGenerator")]
    public class UserAgentGenerator
    {
        private static string userAgent;

        public static void Create(object context)
        {
            userAgent = "Mozilla/5.0 (Linux; Android " + BuildVersion.RELEASE + "; " + RuntimeInformation.OSDescription + ") Mobile";
        }

        public static string GetUserAgent()
        {
            return userAgent;
        }
    }
}
