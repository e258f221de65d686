using Evmera.Core;

namespace Evmera.Core3
{
    // Token: 0x02000101 RID: 257
    internal interface IUnitPresenter
    {
        // Token: 0x0600065C RID: 1628
        void Present(WebViewAd ad, AdBase previous);
    }
}
