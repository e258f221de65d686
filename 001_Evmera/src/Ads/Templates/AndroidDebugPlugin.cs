/*
 * Links the Java debug helper to this native object's lifecycle: releasing the object calls the
 * helper's static Initialize with the object's Context and Activity.
 */
using Evmera.Core2;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Evmera.Ads.Templates
{
    internal class AndroidDebugPlugin : NativeObject
    {
        private const string DebugClassName = "com.evmera.android.Debug";

        private const string InitializeMethodName = "Initialize";

        private static readonly AndroidJavaClass DebugClass = new AndroidJavaClass(DebugClassName);

        internal override void Release()
        {
            DebugClass.CallStatic(InitializeMethodName, new object[] { Context, Activity });
        }
    }
}
