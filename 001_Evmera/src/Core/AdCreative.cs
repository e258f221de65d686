/*
 * Holds an ad creative's ids, markup and stage descriptors, and derives an AdConfiguration from
 * the stages. It is animated when any stage is animated HTML, video or a video banner. With Items
 * null, both flags are false.
 */
namespace Evmera.Core
{
	using System.Linq;
	using Evmera.AdUnit;

	internal class AdCreative
	{
		public int UnitId { get; set; }

		public string AdId { get; set; }

		public string Markup { get; private set; }

		public AdDescriptor[] Items { get; set; }

		public AdConfiguration GetConfiguration() => new AdConfiguration(IsInteractable, IsAnimated);

		/// <summary>
		/// Clickable when one of its stages is a clickable kind.
		/// </summary>
		private bool IsInteractable
		{
			get { return Items != null && Items.Any(item => item.GetAdKind() == AdType.ClickableHTML || item.GetAdKind() == AdType.AnimatedClickableHTML); }
		}

		private bool IsAnimated
		{
			// AnimatedClickableHTML counts here and for IsInteractable, setting both flags.
			get { return Items != null && Items.Any(item => item.GetAdKind() == AdType.AnimatedHTML || item.GetAdKind() == AdType.AnimatedClickableHTML || item.GetAdKind() == AdType.Video || item.GetAdKind() == AdType.VideoBanner); }
		}

		public enum AdType
		{
			Image,
			Html,
			ClickableHTML,
			Video,
			Application,
			WebPage,
			VideoBanner,
			AnimatedHTML,
			AnimatedClickableHTML
		}
	}
}
