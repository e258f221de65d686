using System;
using Evmera.Ads.Templates;
using Evmera.Core2;
using Evmera.Framework;
using UnityEngine;

namespace Evmera.Ads
{
    /// <summary>
    /// The ad view where no platform web view draws (the editor and desktops): its texture is a
    /// blank of the ad's size, and taps go into the page as DOM click events.
    /// </summary>
    internal class TouchEventInjector : AdViewBase, IBridgeChannel
    {
        /// <summary>
        /// A format string: {0} and {1} are the x and y of the tap. The doubled braces produce
        /// literal braces in the JavaScript object.
        /// </summary>
        private const string ClickEventScriptTemplate = "var event = new MouseEvent('click', {{\n                'view': window,\n                'bubbles': true,\n                'cancelable': true,\n                'screenX': {0},\n                'screenY': {1}\n            }});\n            var element = document.elementFromPoint({0}, {1});\n            element.dispatchEvent(event);";

        private IntPtr webViewHandle;
        private Texture2D webViewTexture;

        public TouchEventInjector(RatioEntry size) : base(size)
        {
        }

        protected override void OnDataReceived()
        {
            webViewTexture = new Texture2D(Width, Height);
            SetTexture(webViewTexture);
            _isInitialized = true;
            RaiseInitialized();
        }

        /// <summary>
        /// A tap at (x, y) runs the click script in the page.
        /// </summary>
        public override void Touch(Vector2 point)
        {
            CallJs(ScriptCode, string.Format(ClickEventScriptTemplate, point.x, point.y));
        }

        public override void Show()
        {
            if (_isInitialized)
            {
                RaiseShown();
            }
        }

        /// <summary>
        /// No page is drawn here, so its texture stays as it is.
        /// </summary>
        public override void Update()
        {
        }

        public override void StopShowing()
        {
            base.StopShowing();
        }

        /// <summary>
        /// With no page drawn, a page given is loaded at once.
        /// </summary>
        protected override void OnCommand(int code, string data)
        {
            if (code == LoadUrlCode || code == LoadMarkupCode)
            {
                pageLoaded.Raise();
            }
        }

        public override void Reset()
        {
            base.Reset();
            _isInitialized = false;
        }
    }
}
