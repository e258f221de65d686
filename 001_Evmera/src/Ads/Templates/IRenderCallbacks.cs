using Evmera.Core3;

namespace Evmera.Ads.Templates
{
    internal interface IRenderCallbacks : IUnitPresenter
    {
        void Render(AdPresenterBase presenter);

        void OnUnitShown(Evmera.Core.WebViewAd ad);

        void SetUnitVisible(bool visible, Evmera.Core.WebViewAd ad);

        void OnUnitHidden(Evmera.Core.WebViewAd ad);
    }
}
