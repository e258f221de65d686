/*
 * Hands a request to show a redirection dialog for a URL to one native library function.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Evmera.PlatformSpecific {
	public class NativeRedirectionDialogBridge : NativeBridge, Evmera.Native.INativeRedirectionDialog, Evmera.Native.INativeClass {
		[DllImport(LIBRARY_NAME)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		extern private static void EvmeraShowRedirectionDialog(string url, IntPtr callback);

		/// <summary>
		/// The URL string is marshalled by the default DllImport rules, and the callback pointer is
		/// passed on as it is.
		/// </summary>
		public void ShowRedirectionDialog(string url, IntPtr callback) { EvmeraShowRedirectionDialog(url, callback); }

		public NativeRedirectionDialogBridge() { }
	}
}
