using Evmera.Core3;

namespace Evmera.Ads.Templates
{
    // Token: 0x02000152 RID: 338
    internal interface IRenderCallbacks : IUnitPresenter
    {
        // Token: 0x060007DE RID: 2014
        void Render(AdPresenterBase presenter);

        // Token: 0x060007DF RID: 2015
        void OnUnitShown(Evmera.Core.WebViewAd ad);

        // Token: 0x060007E0 RID: 2016
        void SetUnitVisible(bool visible, Evmera.Core.WebViewAd ad);

        // Token: 0x060007E1 RID: 2017
        void OnUnitHidden(Evmera.Core.WebViewAd ad);
    }
}
