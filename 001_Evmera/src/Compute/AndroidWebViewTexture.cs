using Evmera.Ads;
using Evmera.Framework;

namespace Evmera.Compute
{
    /// <summary>
    /// Android web view texture. Reset asks the Java view to update.
    /// </summary>
    internal class AndroidWebViewTexture : WebViewTextureBase
    {
        public AndroidWebViewTexture(RatioEntry config, int index) : base(config, index)
        {
        }

        protected override void OnReset()
        {
        }

        public override void Update()
        {
        }

        /// <summary>
        /// WebViewJavaObject must exist before this is called; there is no null check here.
        /// </summary>
        public override void Reset()
        {
            WebViewJavaObject.Call(UpdateMethodName);
        }
    }
}
