using Evmera.Core;

namespace Evmera.Core2
{
    // Token: 0x0200006D RID: 109
    internal interface IPoolable
    {
        // Token: 0x060002B1 RID: 689
        void Recycle();
    }
}
