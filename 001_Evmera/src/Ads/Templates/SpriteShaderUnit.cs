/*
 * Ad unit for sprite renderers. It picks the lit or unlit sprite shader from the configuration,
 * and on each new texture wraps it in a sprite that the renderer draws with the unit's material.
 */
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Evmera.Ads.Templates
{
	internal class SpriteShaderUnit : ShaderAdUnit
	{
		public SpriteShaderUnit(BaseUnit unit)
			: base(unit, unit.Configuration.ShaderType == ShaderType.Lit ? SpriteLitShaderPath : SpriteUnlitShaderPath)
		{
			// The unit's renderer must be a SpriteUnitRenderer, or this cast throws.
			spriteRenderer = (SpriteUnitRenderer)unit.Renderer;
		}

		/// <summary>
		/// The sprite renderer draws a sprite of the texture with the unit's material.
		/// </summary>
		protected override void ApplyTexture(Texture texture)
		{
			base.ApplyTexture(texture);
			// A texture that is not a Texture2D gives a null sprite.
			sprite = CreateSprite(texture as Texture2D);
			spriteRenderer.SetSprite(sprite);
		}

		private static Sprite CreateSprite(Texture2D texture)
		{
			if (texture == null)
			{
				return null;
			}
			// The pivot is centred, and pixels per unit equal the width, so a 512x256 texture
			// gives a sprite 1 by 0.5 units.
			return Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), texture.width);
		}
		private const string SpriteLitShaderPath = "Shaders/AdSpriteLitShader";

		private const string SpriteUnlitShaderPath = "Shaders/AdSpriteUnlitShader";

		private Sprite sprite;

		private SpriteUnitRenderer spriteRenderer;
	}
}
