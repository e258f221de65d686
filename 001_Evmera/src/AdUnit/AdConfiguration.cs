/*
 * Carries two flags telling whether an ad unit is interactable and animated.
 */
namespace Evmera.AdUnit
{
	public struct AdConfiguration
	{
		public bool Interactable;
		public bool Animated;

		public AdConfiguration(bool interactable, bool animated)
		{
			Interactable = interactable;
			Animated = animated;
		}
	}
}
