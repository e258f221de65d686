/*
 * Wraps one entry point of the native library named by LIBRARY_NAME, which sets up native
 * debugging.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Evmera.PlatformSpecific {
	public class NativeDebug : NativeBridge, Evmera.Native.INativeDebug, Evmera.Native.INativeClass {
		[DllImport(LIBRARY_NAME)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		extern private static void EvmeraInitializeDebug();

		/// <summary>
		/// Calls straight into the imported native function, with no checks of its own.
		/// </summary>
		public void Initialize() { EvmeraInitializeDebug(); }

		public NativeDebug() { }
	}
}
