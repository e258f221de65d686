using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Il2CppDummyDll;

namespace Evmera.PlatformSpecific {
	[Token(Token = "0x200054F")]
	public class NativeRedirectionDialogBridge : NativeBridge, Evmera.Native.INativeRedirectionDialog, Evmera.Native.INativeClass {
		/// <summary>
		/// Native entry point. The callback is a raw pointer that the garbage collector does not
		/// track, so its target must stay valid until native code invokes it.
		/// </summary>
		[Token(Token = "0x60024FD")]
		[Address(RVA = "0x8CAD10", Offset = "0x8CAD10", VA = "0x8CAD10")]
		[DllImport(LIBRARY_NAME)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		extern private static void EvmeraShowRedirectionDialog(string url, IntPtr callback);

		/// <summary>
		/// Interface entry for showing the redirect dialog for a url.
		/// </summary>
		[Token(Token = "0x60024FE")]
		[Address(RVA = "0x8CADB0", Offset = "0x8CADB0", VA = "0x8CADB0", Slot = "4")]
		public void ShowRedirectionDialog(string url, IntPtr callback) { EvmeraShowRedirectionDialog(url, callback); }

		[Token(Token = "0x60024FF")]
		[Address(RVA = "0x8CADBC", Offset = "0x8CADBC", VA = "0x8CADBC")]
		public NativeRedirectionDialogBridge() { }
	}
}
