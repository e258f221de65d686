using Evmera.AdUnit;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Evmera.Core
{
	/// <summary>
	/// Provides a single placeholder texture, stored in a static field and shared by all ad units.
	/// </summary>
	internal static class PlaceholderTextures
	{
		public static Texture GetPlaceholderTexture()
		{
			return null;
		}

		private const string PlaceholderPath = "Textures/ad_placeholder";

		private static Texture placeholderTexture;
	}
}
