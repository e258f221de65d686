// Stand-in for Unity's SystemInfo (the host engine is not rebuilt): answers from this machine
// (its OS, name and a stable id); the graphics values are a phone's (OpenGL ES 3, compute
// shaders) unless the host sets others.
using System;
using System.Runtime.InteropServices;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum DeviceType
    {
        Unknown,
        Handheld,
        Console,
        Desktop
    }

    public static class SystemInfo
    {
        public static string operatingSystem => RuntimeInformation.OSDescription;

        public static string deviceModel => Environment.MachineName;

        public static DeviceType deviceType { get; set; } = DeviceType.Handheld;

        public static string deviceUniqueIdentifier => Environment.MachineName.GetHashCode().ToString("x8");

        public static GraphicsDeviceType graphicsDeviceType { get; set; } = GraphicsDeviceType.OpenGLES3;

        public static bool supportsComputeShaders { get; set; } = true;
    }
}
