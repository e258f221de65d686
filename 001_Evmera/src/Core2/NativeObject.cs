using UnityEngine;

namespace Evmera.Core2
{
    /// <summary>
    /// Base of the objects that live on the native (Java) side: it gives them the Android context
    /// and activity, and Release frees what they hold there.
    /// </summary>
    internal abstract class NativeObject
    {
        private const string UnityPlayerClassName = "com.unity3d.player.UnityPlayer";

        private const string CurrentActivityFieldName = "currentActivity";

        /// <summary>
        /// Unity's current activity.
        /// </summary>
        protected AndroidJavaObject Activity
        {
            get
            {
                return new AndroidJavaClass(UnityPlayerClassName).GetStatic<AndroidJavaObject>(CurrentActivityFieldName);
            }
        }

        /// <summary>
        /// The Android context: the application's context of the current activity.
        /// </summary>
        protected AndroidJavaObject Context
        {
            get
            {
                return Activity.Call<AndroidJavaObject>("getApplicationContext");
            }
        }

        internal abstract void Release();
    }
}
