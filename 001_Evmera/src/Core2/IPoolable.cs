using Evmera.Core;

namespace Evmera.Core2
{
    internal interface IPoolable
    {
        void Recycle();
    }
}
