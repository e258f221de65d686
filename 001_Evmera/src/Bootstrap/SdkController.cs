/*
 * Gathers static bootstrap helpers for the SDK: neutral IAB consent data, reflection lookups of
 * types and scene objects, native consent callbacks that pass TCF settings to Data, and small
 * checks on keys, store name and tracking limits. Type lookups search the executing, calling and
 * entry assemblies in that order and take the first type whose simple name matches. Object lookups
 * then search the loaded scene for an instance of that type. The consent callbacks put the
 * received text into a minimal HTML page before storing it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Evmera.Core2;
using Evmera.Native;
using Evmera.TCF2.Core;
using Evmera.Utilities;
using Evmera.Utility;
using UnityEngine;

namespace Evmera.Bootstrap
{
    internal static class SdkController
    {
        private const string LanName = "LAN";
        private const string NoInternetMessage = "No internet connection found";
        private const string CarrierName = "Carrier";
        private const string SdkName = "MelleRex";
        private const string TypeNotFoundFormat = "Can't find {0} type is Evmera assemblies";

        private const int RetryLimit = 4;

        /// <summary>
        /// Created once, when the class is first initialized, through EvmeraPlatformBase.Create.
        /// </summary>
        internal static readonly IPlatformUtils Platform = EvmeraPlatformBase.Create();

        internal static Action OnInitialized;

        private static string cachedId;

        public static int ActiveRequestCount { get; private set; }

        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Returns a new instance on each call, with empty strings, zeros and false throughout
        /// except aj and hp, which are true.
        /// </summary>
        internal static NativeIABData CreateNeutralIabData()
        {
            return new NativeIABData
            {
                TcString = "",
                UsPrivacyString = "",
                GdprApplies = 0,
                fL = "",
                aj = true,
                hp = true,
                ht = "",
                hu = 0,
                hg = false,
                he = 0,
                kR = false,
                kS = 0,
                kT = false,
                kU = 0,
                cp = ""
            };
        }

        /// <summary>
        /// The name argument plays no part; the type is found from T's simple name through
        /// ResolveType. The result is default(T) when no type matches, when no loaded object of
        /// that type exists, or when the object found is not a T.
        /// </summary>
        public static T ResolveService<T>(string name)
        {
            Type type = SdkController.ResolveType<T>();
            if (type != null)
            {
                return UnityEngine.Object.FindObjectOfType(type) is T service ? service : default(T);
            }

            return default(T);
        }

        /// <summary>
        /// Builds TCF settings from the consent flag and an HTML message holding the text and then
        /// the token in two div elements, and hands them to Data.SetTCFSettings.
        /// </summary>
        private static void OnConsentWithTokenReceived(string text, bool hasConsents, string token)
        {
            SdkController.GetCallerName();
            ConsentRequest.TCFFeatures tcfFeatures = new ConsentRequest.TCFFeatures
            {
                hasConsentsAndLiNoPrecise = hasConsents,
                message = "<html><body><div>" + text + "</div><div>Token:" + token + "</div></body></html>"
            };
            Data.SetTCFSettings(tcfFeatures);
        }

        /// <summary>
        /// Native code calls this through a function pointer, so it is static and marked for AOT
        /// builds such as IL2CPP. Unlike the token variant, it also passes on the policy version
        /// and the gdprApplies string.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(NativeCallback<string, bool, int, string>))]
        private static void OnConsentReceived(string text, bool hasConsents, int policyVersion, string gdprApplies)
        {
            SdkController.GetCallerName();
            ConsentRequest.TCFFeatures tcfFeatures = new ConsentRequest.TCFFeatures
            {
                hasConsentsAndLiNoPrecise = hasConsents,
                tcfPolicyVersion = policyVersion,
                gdprApplies = gdprApplies,
                message = "<html><body><div>" + text + "</div></body></html>"
            };
            Data.SetTCFSettings(tcfFeatures);
        }

        public static bool IsNull(object value)
        {
            return value == null;
        }

        public static bool IsNotNull(object value)
        {
            return value != null;
        }

        /// <summary>
        /// Returns the UTF-16 code of each character as an int, one entry per character; for "ab"
        /// it gives [97, 98]. A null text throws.
        /// </summary>
        public static int[] GetVersionParts(string text)
        {
            int[] array = new int[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                array[i] = text[i];
            }
            return array;
        }

        public static bool IsLimitTrackingEnabled()
        {
            return Native.NativeBinding.GetLimitTracking();
        }

        /// <summary>
        /// Accepts only a key of exactly one character whose UTF-16 code equals the single value in
        /// array2. An empty or longer key fails the length check, and a null key throws inside
        /// GetVersionParts.
        /// </summary>
        public static bool IsValidKey(string key)
        {
            int[] array = SdkController.GetVersionParts(key);
            int[] array2 = new int[]
            {
                104
            };
            if (array.Length != array2.Length)
            {
                return false;
            }
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != array2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Any name other than the exact string Unknown counts as known, including an empty or null
        /// name.
        /// </summary>
        public static bool IsStoreKnown()
        {
            return !(Store.Name == "Unknown");
        }

        /// <summary>
        /// Joins Unity's Application.version, the app's own version, with the store name; version
        /// 1.2 and a store named X give 1.2/X.
        /// </summary>
        public static string SdkVersion
        {
            get
            {
                return $"{Application.version}/{Store.Name}";
            }
        }

        /// <summary>
        /// The returned pointer does not keep the delegate alive, so the caller must hold a
        /// reference for as long as native code may call it.
        /// </summary>
        public static IntPtr GetFunctionPointer(Delegate callback)
        {
            return Marshal.GetFunctionPointerForDelegate(callback);
        }

        /// <summary>
        /// Matching is by simple name only, so the first type named like T wins even if it sits in
        /// another namespace; the result is null when no assembly has one.
        /// </summary>
        public static Type ResolveType<T>()
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            Assembly callingAssembly = Assembly.GetCallingAssembly();
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            string typeName = typeof(T).Name;
            return SdkController.FindTypeInAssembly(executingAssembly, typeName) ?? (SdkController.FindTypeInAssembly(callingAssembly, typeName) ?? SdkController.FindTypeInAssembly(entryAssembly, typeName));
        }

        /// <summary>
        /// Uses the same search order as ResolveType but with an explicit name; T plays no part in
        /// the lookup.
        /// </summary>
        public static Type FindType<T>(string typeName)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            Assembly callingAssembly = Assembly.GetCallingAssembly();
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            return SdkController.FindTypeInAssembly(executingAssembly, typeName) ?? (SdkController.FindTypeInAssembly(callingAssembly, typeName) ?? SdkController.FindTypeInAssembly(entryAssembly, typeName));
        }

        public static T FindObject<T>(Type type)
        {
            return UnityEngine.Object.FindObjectOfType(type) is T found ? found : default(T);
        }

        /// <summary>
        /// A null assembly, which GetEntryAssembly can return, gives null. GetTypes loads every
        /// type in the assembly and can throw ReflectionTypeLoadException if some cannot be loaded.
        /// </summary>
        public static Type FindTypeInAssembly(Assembly assembly, string typeName)
        {
            if (assembly == null)
            {
                return null;
            }
            return assembly.GetTypes().FirstOrDefault(type => type.Name == typeName);
        }

        /// <summary>
        /// Frame 0 is this method and frame 1 its caller, so frame 2 is the caller's caller. The
        /// result is null when the stack is shallower than that, and inlining can shift the frames.
        /// </summary>
        public static string GetCallerName()
        {
            var stackTrace = new System.Diagnostics.StackTrace();
            StackFrame stackFrame = stackTrace.GetFrame(2);
            return stackFrame?.GetMethod().Name;
        }
    }
}
