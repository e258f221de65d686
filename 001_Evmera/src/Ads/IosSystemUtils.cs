/*
 * The iOS platform utilities answer with fixed placeholder values: the language callback reports
 * failure, and the volume data carries a zero level.
 */
using System;
using Evmera.Native;
using Evmera.Utilities;

namespace Evmera.Ads
{
    internal class IosSystemUtils : EvmeraPlatformBase
    {
        private static readonly IIosNativeUtils nativeUtils = default;

        protected override void OnInitialize()
        {
            base.OnInitialize();
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        /// <summary>
        /// Invokes the callback at once with the language and message both "undefined" and the
        /// success flag false.
        /// </summary>
        public override void RequestSystemLanguage(Action<string, bool,  int,string> systemLanguageCallback)
        {
            systemLanguageCallback("undefined", false,  0, "undefined");
        }
        
        public override NativeIABData GetVolumeData()
        {
            return new NativeIABData
            {
                ErrorCode = 0,
                Message = "undefined",
                Value = 0
            };
        }
    }
}
