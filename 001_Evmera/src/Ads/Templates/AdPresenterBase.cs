using System.Collections.Generic;
using Evmera.Core;
using UnityEngine;

namespace Evmera.Ads.Templates
{
    /// <summary>
    /// Base of the component that shows the ads on their units: it holds the ads shown.
    /// </summary>
    internal abstract class AdPresenterBase : MonoBehaviour
    {
        protected readonly List<WebViewAd> Ads = new List<WebViewAd>();

        internal WebViewAd[] GetAds()
        {
            return Ads.ToArray();
        }
    }
}
