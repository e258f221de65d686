using System;
using Evmera.Ads.Templates;
using Evmera.Core2;
using Evmera.Framework;
using UnityEngine;

namespace Evmera.Ads
{
    /// <summary>
    /// Ad view meant to send taps into the page as DOM click events. All of its overrides are
    /// currently empty.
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

        public TouchEventInjector(RatioEntry config) : base(config)
        {
        }

        protected override void OnDataReceived()
        {
        }

        public override void Scroll(Vector2 input)
        {
        }

        public override void Show()
        {
        }

        public override void Update()
        {
        }

        public override void Show2()
        {
        }

        public override void Reset()
        {
        }
    }
}
