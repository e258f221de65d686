using Evmera.Ads;
using Evmera.Framework;

namespace Evmera.Compute
{
    /// <summary>
    /// iOS web view texture. Reset and Update do nothing.
    /// </summary>
    internal class IosWebViewTexture : WebViewTextureBase
    {
        public IosWebViewTexture(RatioEntry config, int index) : base(config, index)
        {
        }

        public override void Reset()
        {
        }

        public override void Update()
        {
        }
    }
}
