using System;
using Evmera.Native;
using Evmera.Utilities;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Evmera.Ads
{
    /// <summary>
    /// Android implementation of the platform utilities: the user agent, the device language and the
    /// sound volume level.
    /// </summary>
    internal class AndroidSystemUtils : EvmeraPlatformBase, IAndroidNativeUtils
    {
        private const string UserAgentGeneratorClassName = "com.evmera.android.utils.UserAgentGenerator";
        private const string SystemLocaleClassName = "com.evmera.android.utils.SystemLocale";
        private const string VolumeKeyListenerClassName = "com.evmera.android.utils.VolumeKeyListener";
        
        private const string PreferenceManagerClassName = "android.preference.PreferenceManager";

        private const string GetSystemLanguageMethodName = "getSystemLanguage";
        private const string CreateMethodName = "Create";
        private const string GetUserAgentMethodName = "GetUserAgent";

        private static readonly AndroidJavaClass SystemLocaleClass = new AndroidJavaClass(SystemLocaleClassName);
        private static readonly AndroidJavaClass VolumeKeyListenerClass = new AndroidJavaClass(VolumeKeyListenerClassName);
        private static readonly AndroidJavaClass UserAgentGeneratorClass = new AndroidJavaClass(UserAgentGeneratorClassName);
        private static readonly IAndroidNativeUtils Instance = new AndroidSystemUtils();

        /// <summary>
        /// The Java user-agent generator is created only on the first initialization. The base call
        /// runs afterwards so that Initialized is still false during that check.
        /// </summary>
        protected override void OnInitialize()
        {
            if (!Initialized)
            {
                UserAgentGeneratorClass.CallStatic(CreateMethodName, new object[] { Context });
            }
            
            base.OnInitialize();
        }

        /// <summary>
        /// The web user agent of the device, from the Java generator created at initialization.
        /// </summary>
        public override string UserAgent()
        {
            return UserAgentGeneratorClass.CallStatic<string>(GetUserAgentMethodName);
        }

        /// <summary>
        /// The advertising id is not read by this class; the callback is not called.
        /// </summary>
        public void RequestAdIdData(nint callback)
        {
        }

        /// <summary>
        /// The IAB consent values a consent tool stored in the default shared preferences (TCF
        /// string, US privacy string, GDPR applies) over the neutral IAB record.
        /// </summary>
        public NativeIABData RequestIABData()
        {
            NativeIABData data = Bootstrap.SdkController.CreateNeutralIabData();
            AndroidJavaObject preferences = new AndroidJavaClass(PreferenceManagerClassName).CallStatic<AndroidJavaObject>("getDefaultSharedPreferences", Context);
            data.TcString = preferences.Call<string>("getString", "IABTCF_TCString", "");
            data.UsPrivacyString = preferences.Call<string>("getString", "IABUSPrivacy_String", "");
            data.GdprApplies = preferences.Call<int>("getInt", "IABTCF_gdprApplies", 0);
            return data;
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        /// <summary>
        /// Gets the system language for the method.
        /// </summary>
        /// <param name="onSystemLanguageResult">On system language result.</param>
        public override void RequestSystemLanguage(Action<string, bool, int, string> onSystemLanguageResult)
        {
            string systemLanguage = SystemLocaleClass.CallStatic<string>(GetSystemLanguageMethodName);

            onSystemLanguageResult(systemLanguage, true, 0, "success");
        }

        /// <summary>
        /// Returns the loudest of the music, ringer and notification streams as a fraction of the
        /// maximum music volume. For example, music 5, ringer 7, notification 3 and max 15 give
        /// 7/15, about 0.47.
        /// </summary>
        public override NativeIABData GetVolumeData()
        {
            int currentMusicVolume = VolumeKeyListenerClass.CallStatic<int>("GetMusicVolume");
            int currentRingingVolume = VolumeKeyListenerClass.CallStatic<int>("GetRingerVolume");
            int currentNotificationVolume = VolumeKeyListenerClass.CallStatic<int>("GetNotificationVolume");

            int max = VolumeKeyListenerClass.CallStatic<int>("GetMaxMusicVolume");
            // Each stream is divided by the music maximum, so a stream with a larger range can
            // push the result above 1.
            float volumeLevel = MathF.Max(MathF.Max(currentMusicVolume / (float)max, currentRingingVolume / (float)max), currentNotificationVolume / (float)max);

            return new NativeIABData
            {
                ErrorCode = 0,
                Message = "success",
                Value = volumeLevel
            };
        }
    }
}
