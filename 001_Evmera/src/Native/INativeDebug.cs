/*
 * Native debug hook with a single parameterless Initialize call.
 */
namespace Evmera.Native
{
    public interface INativeDebug : INativeClass
    {
        void Initialize ();
    }
}
