// Stand-in for Unity's Application (the host engine is not rebuilt): Android unless the host sets
// another platform; URLs opened are recorded in Engine.OpenedUrls.
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        /// <summary>
        /// Fixed false here, unlike Unity, where it is true when running in the Editor.
        /// </summary>
        public static bool isEditor => false;

        public static bool isPlaying => true;

        public static string version { get; set; } = "1.0";

        public static string identifier { get; set; } = "com.aframework.game";

        public static string unityVersion { get; set; } = "2021.3.0f1";

        public static string persistentDataPath { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-stand-in")).FullName;

        public static void OpenURL(string url) => Engine.OpenedUrls.Add(url);
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;

        public static int height { get; set; } = 1920;

        /// <summary>
        /// Follows width and height here, while Unity reports the display's resolution.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = width, height = height };
    }
}
