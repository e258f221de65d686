using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Evmera.Ads.Templates
{
	/// <summary>
	/// Ad unit for 2D sprites, with its own lit and unlit sprite shaders.
	/// </summary>
	internal class SpriteShaderUnit : ShaderAdUnit
	{
		public SpriteShaderUnit(BaseUnit unit)
		{
		}

		protected override void ApplyTexture(Texture texture)
		{
		}

		/// <summary>
		/// Takes a Texture2D, so ApplyTexture must hand it a Texture2D rather than any Texture.
		/// </summary>
		private static Sprite CreateSprite(Texture2D texture)
		{
			return null;
		}
		private const string SpriteLitShaderPath = "Shaders/AdSpriteLitShader";

		private const string SpriteUnlitShaderPath = "Shaders/AdSpriteUnlitShader";

		private Sprite sprite;

		private SpriteUnitRenderer spriteRenderer;
	}
}
