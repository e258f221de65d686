using Evmera.Framework;
using Evmera.Ads;
using Evmera.Ads.Templates;
using Evmera.Compute;
using Evmera.Utility;
using UnityEngine;

namespace Evmera.Core2
{
	internal class ViewFactory : IFactory<IAdEvents, RatioEntry>
	{
		/// <summary>
		/// Hands the ratio straight to CreateView and returns its result unchanged.
		/// </summary>
		public IAdEvents Create(RatioEntry size)
		{
			return ViewFactory.CreateView(size);
		}

		/// <summary>
		/// The platform's view, under the next index: the Android or iOS web view texture, else
		/// the view that taps the page with script.
		/// </summary>
		private static IAdEvents CreateView(RatioEntry size)
		{
			int index = AdViewBase.GetLastIndex() + 1;
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return new AndroidWebViewTexture(size, index);
				case RuntimePlatform.IPhonePlayer:
					return new IosWebViewTexture(size, index);
				default:
					return new TouchEventInjector(size);
			}
		}
	}
}
