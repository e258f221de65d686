namespace Evmera.Core
{
	using Evmera.AdUnit;

	internal class AdCreative
	{
		public string Markup { get; private set; }

		public AdDescriptor[] Items { get; private set; }

		public AdConfiguration GetConfiguration() => default(AdConfiguration);

		private bool IsInteractable
		{
			get { return false; }
		}

		private bool IsAnimated
		{
			get { return false; }
		}

		/// <summary>
		/// Ad formats; the numeric values follow declaration order from zero, so reordering changes
		/// them.
		/// </summary>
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
