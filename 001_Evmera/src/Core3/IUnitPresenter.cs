using Evmera.Core;

namespace Evmera.Core3
{
    internal interface IUnitPresenter
    {
        void Present(WebViewAd ad, AdBase previous);
    }
}
