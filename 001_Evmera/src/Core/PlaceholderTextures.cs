/*
 * Caches the placeholder ad texture in a static field. Resources.Load runs again whenever the
 * cached value is null, as when nothing was found or the texture was destroyed.
 */
using Evmera.AdUnit;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Evmera.Core
{
	internal static class PlaceholderTextures
	{
		/// <summary>
		/// Loaded from the resources on first use.
		/// </summary>
		public static Texture GetPlaceholderTexture()
		{
			if (placeholderTexture == null)
			{
				placeholderTexture = Resources.Load<Texture2D>(PlaceholderPath);
			}
			return placeholderTexture;
		}

		private const string PlaceholderPath = "Textures/ad_placeholder";

		private static Texture placeholderTexture;
	}
}
