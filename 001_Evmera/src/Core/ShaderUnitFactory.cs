/*
 * Chooses the shader unit by the configured render type. Sprite and UI get their own subclasses,
 * and mesh or any other type gets the base ShaderAdUnit.
 */
using Evmera.Ads;
using Evmera.Ads.Templates;
using Evmera.AdUnit;
using Evmera.Utility;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Evmera.Core
{
	internal class ShaderUnitFactory : IFactory<ShaderAdUnit, BaseUnit>
	{
		public ShaderAdUnit Create(BaseUnit unit)
		{
			switch (unit.Configuration.RenderType)
			{
				case RenderType.Sprite:
					return new SpriteShaderUnit(unit);
				case RenderType.UI:
					return new UiShaderUnit(unit);
				default:
					return new ShaderAdUnit(unit);
			}
		}
	}
}
