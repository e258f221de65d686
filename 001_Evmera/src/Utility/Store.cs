/*
 * Maps the running platform to a fixed store name string, with three platforms recognized.
 */
using UnityEngine;

namespace Evmera.Utility
{
    /// <summary>
    /// The store the application is distributed through, by platform.
    /// </summary>
    internal static class Store
    {
        public static string Name
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.Android:
                        return "GooglePlay";
                    case RuntimePlatform.IPhonePlayer:
                        return "AppStore";
                    case RuntimePlatform.OSXPlayer:
                        return "MacAppStore";
                    // Any other platform, such as a Windows or WebGL player or the editor, gets
                    // "Unknown".
                    default:
                        return "Unknown";
                }
            }
        }
    }
}
