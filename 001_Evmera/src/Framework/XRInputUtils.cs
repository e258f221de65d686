using System;

namespace Evmera.Framework
{
	/// <summary>
	/// XR types are looked up by assembly and type name so this code compiles and runs without a
	/// hard reference to the VR or XR modules.
	/// </summary>
	internal static class XRInputUtils
	{
		private const string VrModuleName = "UnityEngine.VRModule";

		private const string XrModuleName = "UnityEngine.XRModule";

		private const string XrNamespacePrefix = "UnityEngine.XR.";

		private const string XrSettingsTypeName = "XRSettings";

		private const string InputDevicesTypeName = "InputDevices";

		private const string XrNodeTypeName = "XRNode";

		private const string InputDeviceTypeName = "InputDevice";

		private const string GetDeviceAtXrNodeMethodName = "GetDeviceAtXRNode";

		private const string EnabledPropertyName = "enabled";

		private const string NamePropertyName = "name";

		private const int XrNodeValue = 2;

		private const string XrDeviceTypeName = "XRDevice";

		private const string ModelPropertyName = "model";

		/// <summary>
		/// Returns null, so callers must treat the headset name as absent.
		/// </summary>
		internal static string GetXrDeviceName()
		{
			return null;
		}

		private static bool IsXrEnabled()
		{
			return false;
		}

		private static string GetInputDeviceName()
		{
			return null;
		}

		private static object GetDevice(Type type)
		{
			return null;
		}

		/// <summary>
		/// Returns null for every lookup; callers must handle a missing type.
		/// </summary>
		private static Type FindType(string assemblyName, string typeName)
		{
			return null;
		}
	}

	internal static class SystemVersionProvider
	{
		/// <summary>
		/// Stays null; GetSystemVersion does not assign it.
		/// </summary>
		private static Evmera.Native.Interface.ISystemVersion systemVersion = null;

		/// <summary>
		/// Always returns null.
		/// </summary>
		public static Evmera.Native.Interface.ISystemVersion GetSystemVersion()
		{
			return null;
		}
	}
}
