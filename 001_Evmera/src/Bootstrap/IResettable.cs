/*
 * Single-method contract for components that expose a Reset operation.
 */
namespace Evmera.Bootstrap
{
    internal interface IResettable
    {
        void Reset();
    }
}
