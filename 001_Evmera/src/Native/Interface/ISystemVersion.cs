/*
 * Native call that returns the operating system version as a string.
 */
namespace Evmera.Native.Interface
{
    public interface ISystemVersion : INativeClass
    {
        string GetSystemVersion ();
    }
}
