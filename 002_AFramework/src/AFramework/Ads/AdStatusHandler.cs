/*
 * Holds one ad's type, id and availability flag, with availability checks and an update hook that
 * subclasses can override; on its own it reports nothing as available.
 */
namespace AFramework.Ads
{
	public class AdStatusHandler
	{
		/// <summary>
		/// Returns false unless a subclass overrides it.
		/// </summary>
		protected virtual bool BannerAdAvailable()
		{
			return default;
		}

		protected virtual bool InterstitialAdAvailable()
		{
			return default;
		}

		protected virtual bool RewardAdAvailable()
		{
			return default;
		}

		protected virtual bool OfferWallAvailable()
		{
			return default;
		}

		public AdsType _Type { get; protected set; }

		public string _Id { get; protected set; }

		public bool _Available { get; protected set; }

		public virtual void OnAdAvailabilityUpdate(bool result)
		{
		}

		private const float MaxAvailableTime = float.MaxValue;

		protected float mLastCheckTime;

		protected float mAdAvailableTime;
	}
}
