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
			: base(unit, UiShaderPath)
		{
		}

		/// <summary>
		/// A UI graphic takes a changed material only when it is given it again.
		/// </summary>
		public override void UpdateProperties()
		{
			base.UpdateProperties();
			Renderer.SetMaterial(UnitMaterial);
		}

		protected override void ApplyTexture(Texture texture)
		{
			base.ApplyTexture(texture);
			Renderer.SetMaterial(UnitMaterial);
		}

		private const string UiShaderPath = "Shaders/AdUIShader";
	}
}
