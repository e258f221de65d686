using Evmera.Core;
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Evmera.Ads
{
	/// <summary>
	/// Ad unit for Unity UI elements, which draw with their own UI shader.
	/// </summary>
	internal class UiShaderUnit : ShaderAdUnit
	{

		public UiShaderUnit(BaseUnit unit)
		{
		}

		/// <summary>
		/// Overrides the base property update for UI elements.
		/// </summary>
		public override void UpdateProperties()
		{
		}

		protected override void ApplyTexture(Texture texture)
		{
		}

		private const string UiShaderPath = "Shaders/AdUIShader";
	}
}
