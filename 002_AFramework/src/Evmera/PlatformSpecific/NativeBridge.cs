/*
 * Base class exposing the native library name to subclasses through a protected constant.
 */
namespace Evmera.PlatformSpecific
{
	public class NativeBridge
	{
		protected const string LIBRARY_NAME = "glbridge";
	}
}
