using Evmera.AdDebug.Views;

namespace Evmera.Utilities
{
    // Token: 0x02000199 RID: 409
    internal interface IExpandable
    {
        // Token: 0x06000A2B RID: 2603
        void Expand();

        // Token: 0x06000A2C RID: 2604
        void Collapse();
    }
}
