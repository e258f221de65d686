using System;
using Evmera.Ads;
using Evmera.Core2;
using Evmera.Native;
using Evmera.Utility;
using UnityEngine;

namespace Evmera.Utilities
{
    /// <summary>
    /// Base of the platform classes that read device values through the native side; it gives
    /// them the Android context, the initialized state and its handlers. The device values
    /// default to "undefined" where a platform reads none.
    /// </summary>
    internal abstract class EvmeraPlatformBase : IPlatformUtils
    {
        private const string UnityPlayerClassName = "com.unity3d.player.UnityPlayer";

        private const string CurrentActivityFieldName = "currentActivity";

        private Action initialized;

        protected bool Initialized { get; private set; }

        /// <summary>
        /// The Android context: Unity's current activity.
        /// </summary>
        protected AndroidJavaObject Context
        {
            get
            {
                return new AndroidJavaClass(UnityPlayerClassName).GetStatic<AndroidJavaObject>(CurrentActivityFieldName);
            }
        }

        /// <summary>
        /// The platform class of the running platform, initialized.
        /// </summary>
        internal static IPlatformUtils Create()
        {
            EvmeraPlatformBase platform = Application.platform == RuntimePlatform.IPhonePlayer ? new IosSystemUtils() : (EvmeraPlatformBase)new AndroidSystemUtils();
            platform.OnInitialize();
            return platform;
        }

        protected virtual void OnInitialize()
        {
            Initialized = true;
            initialized?.Invoke();
        }

        protected abstract void OnShow();

        protected abstract void OnHide();

        public virtual string UserAgent()
        {
            return null;
        }

        public string StoreName()
        {
            return Store.Name;
        }

        public void AddInitializedHandler(Action handler)
        {
            initialized += handler;
        }

        public void RemoveInitializedHandler(Action handler)
        {
            initialized -= handler;
        }

        public virtual void RequestSystemLanguage(Action<string, bool, int, string> onSystemLanguageResult)
        {
            onSystemLanguageResult("undefined", false, 0, "undefined");
        }

        public virtual NativeIABData GetVolumeData()
        {
            return new NativeIABData { ErrorCode = 0, Message = "undefined", Value = 0 };
        }
    }
}
