/*
 * Contract for objects that expose a parameterless Initialize step.
 */
namespace Evmera
{
    public interface IEvmeraScriptableObject
    {
        void Initialize();
    }
}
