using Evmera.Ads;
using Evmera.Ads.Templates;
using Evmera.Framework;

namespace Evmera.Compute
{
    /// <summary>
    /// iOS web view texture: its view is released with code 21 when it resets.
    /// </summary>
    internal class IosWebViewTexture : WebViewTextureBase, IIosView
    {
        public IosWebViewTexture(RatioEntry size, int index) : base(size, index)
        {
        }

        public override void Reset()
        {
            base.Reset();
        }

        public override void Update()
        {
        }
    }
}
