using Evmera.Ads;
using Evmera.Framework;

namespace Evmera.Compute
{
    /// <summary>
    /// Android web view texture: each update draws the Java view and copies its external texture
    /// into the view's RenderTexture. Reset also asks the Java view to update.
    /// </summary>
    internal class AndroidWebViewTexture : WebViewTextureBase
    {
        public AndroidWebViewTexture(RatioEntry size, int index) : base(size, index)
        {
        }

        /// <summary>
        /// After a reset the view takes its data anew before it draws again.
        /// </summary>
        protected override void OnReset()
        {
            SetTexture(null);
            _isInitialized = false;
        }

        public override void Update()
        {
            if (!IsDrawing())
            {
                return;
            }
            WebViewJavaObject.Call(DrawMethodName);
            ExternalTextureCopier.CopyTexture(GetOutputTexture(), GetRenderTexture());
        }

        /// <summary>
        /// The whole reset sequence, then the Java view updates. WebViewJavaObject is made with the
        /// view.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            WebViewJavaObject.Call(UpdateMethodName);
        }
    }
}
