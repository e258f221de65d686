/*
 * macOS native utility that exposes only the system locale string.
 */
using Evmera.Native;

namespace Evmera
{
	public interface IOsxNativeUtils : INativeClass
	{
		string GetSystemLocale ();
	}
}
