/*
 * Overrides Release with an empty body, so releasing performs no cleanup.
 */
using Evmera.Core2;

namespace Evmera.Ads.Templates
{
	internal class SurfaceOverride : NativeObject
	{
		internal override void Release()
		{
		}
	}
}
