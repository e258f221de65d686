using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Il2CppDummyDll;

namespace Evmera.PlatformSpecific {
	[Token(Token = "0x200054C")]
	public class NativeDebug : NativeBridge, Evmera.Native.INativeDebug, Evmera.Native.INativeClass {
		/// <summary>
		/// Body lives in native code; PreserveSig passes the signature through unchanged, with no
		/// HRESULT translation.
		/// </summary>
		[Token(Token = "0x60024F0")]
		[Address(RVA = "0x8CAA74", Offset = "0x8CAA74", VA = "0x8CAA74")]
		[DllImport(LIBRARY_NAME)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		extern private static void EvmeraInitializeDebug();

		/// <summary>
		/// Implements INativeDebug, so callers reach it through the interface.
		/// </summary>
		[Token(Token = "0x60024F1")]
		[Address(RVA = "0x8CAAE4", Offset = "0x8CAAE4", VA = "0x8CAAE4", Slot = "4")]
		public void Initialize() { EvmeraInitializeDebug(); }

		[Token(Token = "0x60024F2")]
		[Address(RVA = "0x8CAAE8", Offset = "0x8CAAE8", VA = "0x8CAAE8")]
		public NativeDebug() { }
	}
}
