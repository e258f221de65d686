using System;
using Evmera.Ads;
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.Utility;
using Evmera.Utility.RenderPipeline;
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
		/// <summary>
		/// Takes the lit or unlit ad shader from the unit's configuration.
		/// </summary>
		public ShaderAdUnit(BaseUnit unit) : this(unit, unit.Configuration.ShaderType == ShaderType.Lit ? ShaderPath : UnlitShaderPath)
		{
		}

		/// <summary>
		/// Gives the unit's renderer a material of the shader at shaderPath.
		/// </summary>
		protected ShaderAdUnit(BaseUnit unit, string shaderPath)
		{
			Unit = unit;
			Renderer = unit.Renderer;
			UnitMaterial = new Material(Resources.Load<Shader>(shaderPath));
			SetupShaderKeywords();
			Renderer.SetMaterial(UnitMaterial);
		}

		protected BaseUnit Unit { get; }

		internal Material GetMaterial()
		{
			return UnitMaterial;
		}

		internal Texture GetTexture()
		{
			return MainTexture;
		}

		/// <summary>
		/// True once every transition started has been completed (lastTransitionEnd is the time the
		/// last one ends).
		/// </summary>
		protected static bool IsTransitionComplete()
		{
			return Time.time >= lastTransitionEnd;
		}

		private void SetTransitionFlag(bool value)
		{
			isTransitioning = value;
		}

		private bool GetTransitionFlag()
		{
			return isTransitioning;
		}

		protected void ResetTransition()
		{
			Progress = 0f;
			UnitMaterial.SetFloat(TransitionProgressProperty, Progress);
		}

		/// <summary>
		/// Fits the texture to the unit's current size again and updates the properties.
		/// </summary>
		public void Refresh()
		{
			UpdateSize(Renderer.GetUnitSize(), Unit.Configuration.MatchWidthOrHeight);
			UpdateProperties();
		}

		/// <summary>
		/// Fits the main texture to the size: the matched side is shown whole, the other cropped.
		/// </summary>
		public void ApplySize(Vector2 size, WidthHeight widthHeight)
		{
			UnitMaterial.SetVector(MainTexUvFactorProperty, CalculateUvFactor(MainTexture, size, widthHeight));
		}

		/// <summary>
		/// Fits both the main texture and the texture fading out.
		/// </summary>
		public void UpdateSize(Vector2 size, WidthHeight widthHeight)
		{
			ApplySize(size, widthHeight);
			UnitMaterial.SetVector(FadeTexUvFactorProperty, CalculateUvFactor(UnitMaterial.GetTexture(FadeTextureProperty), size, widthHeight));
		}

		private Vector2 CalculateUvFactor(Texture texture, Vector2 size, WidthHeight widthHeight)
		{
			if (texture == null || size.x <= 0f || size.y <= 0f)
			{
				return Vector2.one;
			}
			float textureRatio = (float)texture.width / texture.height;
			float unitRatio = size.x / size.y;
			return widthHeight == WidthHeight.Width ? new Vector2(1f, textureRatio / unitRatio) : new Vector2(unitRatio / textureRatio, 1f);
		}

		/// <summary>
		/// Advances the fade by the frame's time; the fade ends after TransitionDuration seconds.
		/// </summary>
		internal virtual void TextureTransitionUpdate()
		{
			if (!GetTransitionFlag())
			{
				return;
			}
			Progress = Mathf.Min(1f, Progress + Time.deltaTime / TransitionDuration);
			UnitMaterial.SetFloat(TransitionProgressProperty, Progress);
			if (Progress >= 1f)
			{
				CompleteTransition();
			}
		}

		private void UpdateTransition(bool value)
		{
			SetTransitionFlag(value);
			if (value)
			{
				ResetTransition();
				lastTransitionEnd = Mathf.Max(lastTransitionEnd, Time.time + TransitionDuration);
			}
		}

		private void CompleteTransition()
		{
			SetTransitionFlag(false);
			Progress = 1f;
			UnitMaterial.SetFloat(TransitionProgressProperty, Progress);
			UnitMaterial.SetTexture(FadeTextureProperty, null);
			Action complete = OnComplete;
			OnComplete = null;
			complete?.Invoke();
		}

		/// <summary>
		/// Shows the texture: with the transition the previous texture fades out over it.
		/// Pass useTransition as false to skip the fade; the parameter defaults to true.
		/// </summary>
		public void LoadTexture(Texture texture, Action onComplete, bool useTransition = true)
		{
			if (texture == null)
			{
				return;
			}
			Texture previous = MainTexture;
			MainTexture = texture;
			OnComplete = onComplete;
			UnitMaterial.SetTexture(FadeTextureProperty, previous);
			ApplyTexture(texture);
			Refresh();
			if (useTransition && previous != null)
			{
				UpdateTransition(true);
			}
			else
			{
				CompleteTransition();
			}
		}

		/// <summary>
		/// The watermark shows on ads, not on the placeholder: a corner box of the unit's height
		/// times WatermarkOffset, WatermarkAspect times as wide, at WatermarkSize opacity scale.
		/// </summary>
		public virtual void UpdateProperties()
		{
			Vector2 size = Renderer.GetUnitSize();
			float height = WatermarkOffset;
			float width = size.x > 0f ? height * WatermarkAspect * size.y / size.x : height;
			UnitMaterial.SetVector(WatermarkUvSizeProperty, new Vector4(width, height, WatermarkSize, 0f));
			UnitMaterial.SetFloat(WatermarkVisibleProperty, MainTexture != null && MainTexture != PlaceholderTextures.GetPlaceholderTexture() ? 1f : 0f);
		}

		protected virtual void ApplyTexture(Texture texture)
		{
			UnitMaterial.mainTexture = texture;
		}

		internal void SetTransitionActive(bool active)
		{
			if (active)
			{
				UpdateTransition(true);
			}
			else if (GetTransitionFlag())
			{
				CompleteTransition();
			}
		}

		/// <summary>
		/// The URP compatible variant under the Universal pipeline.
		/// </summary>
		private void SetupShaderKeywords()
		{
			if (EvmeraSettings.GetRenderPipelineData().type == RenderPipelineType.URP.ToString())
			{
				UnitMaterial.EnableKeyword(UrpCompatKeyword);
			}
			else
			{
				UnitMaterial.DisableKeyword(UrpCompatKeyword);
			}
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
		private static float lastTransitionEnd;

		protected float Progress;

		private bool isTransitioning;

		protected Action OnComplete;

		protected UnitRenderer Renderer;

		protected Texture MainTexture;

		protected Material UnitMaterial;
	}
}
