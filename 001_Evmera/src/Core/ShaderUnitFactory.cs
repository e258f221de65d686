using Evmera.Ads;
using Evmera.AdUnit;
using Evmera.Utility;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Evmera.Core
{
	/// <summary>
	/// Builds the ShaderAdUnit that matches a given BaseUnit.
	/// </summary>
	internal class ShaderUnitFactory : IFactory<ShaderAdUnit, BaseUnit>
	{
		public ShaderAdUnit Create(BaseUnit unit)
		{
			return null;
		}
	}
}
