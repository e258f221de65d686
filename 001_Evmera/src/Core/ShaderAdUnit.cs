using System;
using Evmera.Ads;
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.Utility;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Evmera.Core
{
	/// <summary>
	/// Base for ad units that draw an ad texture through a material, with an optional fading
	/// transition between textures.
	/// </summary>
	internal class ShaderAdUnit
	{
		protected static bool IsTransitionComplete()
		{
			return false;
		}

		private void SetTransitionFlag(bool value)
		{
		}

		private bool GetTransitionFlag()
		{
			return false;
		}

		protected void ResetTransition()
		{
		}

		public void Refresh()
		{
		}

		public void ApplySize(Vector2 size, WidthHeight widthHeight)
		{
		}

		public void UpdateSize(Vector2 size, WidthHeight widthHeight)
		{
		}

		private Vector2 CalculateUvFactor(Texture texture, Vector2 size, WidthHeight widthHeight)
		{
			return default(Vector2);
		}

		internal virtual void TextureTransitionUpdate()
		{
		}

		private void UpdateTransition(bool value)
		{
		}

		private void CompleteTransition()
		{
		}

		/// <summary>
		/// Pass useTransition as false to skip the fade; the parameter defaults to true.
		/// </summary>
		public void LoadTexture(Texture texture, Action onComplete, bool useTransition = true)
		{
		}

		public virtual void UpdateProperties()
		{
		}

		protected virtual void ApplyTexture(Texture texture)
		{
		}

		internal void SetTransitionActive(bool active)
		{
		}

		private void SetupShaderKeywords()
		{
		}

		/// <summary>
		/// Lit and unlit shader variants for the same ad unit, as paths.
		/// </summary>
		internal const string ShaderPath = "Shaders/AdShader";

		internal const string UnlitShaderPath = "Shaders/AdUnlitShader";

		/// <summary>
		/// Fade length, in seconds.
		/// </summary>
		private const float TransitionDuration = 1.5f;

		/// <summary>
		/// The watermark offset, size and aspect values are fractions or ratios, not pixels.
		/// </summary>
		private const float WatermarkOffset = 0.1f;

		private const float WatermarkSize = 0.5f;

		private const float WatermarkAspect = 1.2f;

		private const string WatermarkTextureProperty = "_WatermarkTex";

		private const string WatermarkUvSizeProperty = "_WatermarkUvSize";

		private const string WatermarkVisibleProperty = "_WatermarkIsVisible";

		protected const string TransitionProgressProperty = "_TransitionProgress";

		protected const string FadeTextureProperty = "_FadeTexture";

		protected const string FadeTexUvFactorProperty = "_FadeTexUVFactor";

		protected const string MainTexUvFactorProperty = "_MainTexUVFactor";

		/// <summary>
		/// Keyword name switched by SetupShaderKeywords.
		/// </summary>
		private const string UrpCompatKeyword = "EVMERA_URP_COMPAT";

		/// <summary>
		/// Static, so every ad unit shares this one value.
		/// </summary>
		private static float sharedTime;

		protected float Progress;

		private bool isTransitioning;

		protected Action OnComplete;

		protected UnitRenderer Renderer;

		protected Texture MainTexture;

		protected Material UnitMaterial;
	}
}
