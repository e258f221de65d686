// Stand-in for the SDK's native library glbridge: the C side is glbridge.c, built into
// libglbridge.so with the stubs; this class reads what it was asked and sets the user's choice
// in the redirection dialog.
using System;
using System.Runtime.InteropServices;

namespace GlBridgeDevice
{
    public static class GlBridge
    {
        private const string Library = "glbridge";

        public static bool DebugInitialized => GlBridgeDebugInitialized() != 0;

        public static string LastRedirectionUrl => Marshal.PtrToStringAnsi(GlBridgeLastRedirectionUrl());

        /// <summary>Whether the user confirms the next redirection dialogs.</summary>
        public static void SetConfirm(bool confirmed) => GlBridgeSetConfirm(confirmed ? 1 : 0);

        [DllImport(Library)]
        private static extern int GlBridgeDebugInitialized();

        [DllImport(Library)]
        private static extern IntPtr GlBridgeLastRedirectionUrl();

        [DllImport(Library)]
        private static extern void GlBridgeSetConfirm(int confirmed);
    }
}
