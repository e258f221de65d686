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
		/// The name of the headset while XR is enabled (the head input device, else the XR
		/// device's model); null without XR, so callers must treat the headset name as absent.
		/// </summary>
		internal static string GetXrDeviceName()
		{
			if (!IsXrEnabled())
			{
				return null;
			}
			string name = GetInputDeviceName();
			if (!string.IsNullOrEmpty(name))
			{
				return name;
			}
			Type xrDevice = FindType(VrModuleName, XrDeviceTypeName);
			return xrDevice?.GetProperty(ModelPropertyName)?.GetValue(null) as string;
		}

		private static bool IsXrEnabled()
		{
			Type xrSettings = FindType(VrModuleName, XrSettingsTypeName) ?? FindType(XrModuleName, XrSettingsTypeName);
			return xrSettings?.GetProperty(EnabledPropertyName)?.GetValue(null) is bool enabled && enabled;
		}

		private static string GetInputDeviceName()
		{
			object device = GetDevice(FindType(XrModuleName, InputDevicesTypeName));
			return device?.GetType().GetProperty(NamePropertyName)?.GetValue(device) as string;
		}

		private static object GetDevice(Type type)
		{
			Type xrNode = FindType(XrModuleName, XrNodeTypeName);
			if (type == null || xrNode == null)
			{
				return null;
			}
			return type.GetMethod(GetDeviceAtXrNodeMethodName)?.Invoke(null, new[] { Enum.ToObject(xrNode, XrNodeValue) });
		}

		/// <summary>
		/// Null when the module or the type is not loaded; callers must handle a missing type.
		/// </summary>
		private static Type FindType(string assemblyName, string typeName)
		{
			return Type.GetType(XrNamespacePrefix + typeName + ", " + assemblyName);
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
