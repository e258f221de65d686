/*
 * Keeps configuration values that are written through lowercase properties and read through
 * PascalCase properties, most of which swap in a built-in default when the stored value is zero,
 * negative or missing. Most lowercase properties have private getters, so the defaulted PascalCase
 * property is the only way to read them from outside. Others, such as angleSpan, the light
 * factors, the overlap areas and the watermark settings, expose their raw value with no fallback.
 * Settings stored as double are narrowed to float when read. The static constructor builds the
 * default retry schedule before HttpRequestRetryTimes can return it.
 */
namespace Evmera.Communication.Models {
	internal struct SettingsData {
		private const int DEFAULT_ADSESSION_DURATION = 300;

		private const int DEFAULT_REFRESH_DURATION = 60;

		private const float DEFAULT_CHECK_INTERVAL = 0.125f;

		private const float DEFAULT_DURATION_BEST_CASE = 1f;

		private const float DEFAULT_DURATION_WORST_CASE = 3f;

		private const int DEFAULT_POST_IMPRESSION_SUMMARY_DELAY = 10;

		private const float DEFAULT_STATIC_HTML_UPDATE_INTERVAL = 3f;

		private const float DEFAULT_ANIMATED_HTML_UPDATE_INTERVAL = 0.2f;

		private const float DEFAULT_HTML_READY_CHECK_INTERVAL = 0.5f;

		private const int DEFAULT_STATIC_HTML_UPDATE_TIMES = 2;

		private const int DEFAULT_OVERLAP_TO_VISIBILITY_RATIO = 3;

		private const int DEFAULT_WEBVIEWS_LOAD_COUNT_LIMIT = 3;

		private const int DEFAULT_LOAD_HTML_DEFAULT_TIMEOUT = 40;

		/// <summary>
		/// Not const because C# arrays cannot be const; the static constructor assigns it, and
		/// every fallback read returns that same array instance.
		/// </summary>
		private static int[] DEFAULT_HTTP_RETRY_TIMES;

		private const float DEFAULT_IN_MENU_UNIT_GRAYSCALE_MAX_DIFF = 0.7f;

		private const float DEFAULT_IN_MENU_UNIT_CHECK_INTERVAL = 0.5f;

		private const int DEFAULT_AD_POOL_CAPACITY = 15;

		private const float DEFAULT_MIN_TRIGGER_SHERE_UNIT_SIZE = 0.01f;

		private const int MIN_REQUESR_SIZE_FOR_COMPRESSION = 100;

		public int[] HttpRequestRetryTimes {
			// A null or zero-length array both fall back, so an empty list in the settings still
			// yields the 3, 10, 30 schedule.
			get { return httpRetryTimes != null && httpRetryTimes.Length > 0 ? httpRetryTimes : DEFAULT_HTTP_RETRY_TIMES; }
		}

		public int AdSessionDuration {
			// Any non-positive value counts as unset: 0 or -5 gives 300, while 120 gives 120. The
			// other int properties below follow this same pattern.
			get { return adSessionDuration > 0 ? adSessionDuration : DEFAULT_ADSESSION_DURATION; }
		}

		public int RefreshDuration {
			get { return refreshDuration > 0 ? refreshDuration : DEFAULT_REFRESH_DURATION; }
		}

		public int InactiveRefreshDuration {
			// Falls back to the same 60 default as RefreshDuration because there is no separate
			// inactive constant.
			get { return inactiveRefreshDuration > 0 ? inactiveRefreshDuration : DEFAULT_REFRESH_DURATION; }
		}

		public float AnimatedHtmlUpdateInterval {
			// NaN fails the > 0 test, so it falls back as well. A stored 0.05 passes and is
			// returned as 0.05f.
			get { return animatedHtmlUpdateInterval > 0 ? (float)animatedHtmlUpdateInterval : DEFAULT_ANIMATED_HTML_UPDATE_INTERVAL; }
		}

		public float CheckInterval {
			get { return checkInterval > 0 ? (float)checkInterval : DEFAULT_CHECK_INTERVAL; }
		}

		public float DurationBestCase {
			get { return durationBestCase > 0 ? (float)durationBestCase : DEFAULT_DURATION_BEST_CASE; }
		}

		public float DurationWorstCase {
			get { return durationWorstCase > 0 ? (float)durationWorstCase : DEFAULT_DURATION_WORST_CASE; }
		}

		public int LoadHtmlTimeout {
			get { return loadHtmlTimeout > 0 ? loadHtmlTimeout : DEFAULT_LOAD_HTML_DEFAULT_TIMEOUT; }
		}

		public float HtmlTextureReadyCheckInterval {
			get { return htmlTextureReadyCheckInterval > 0 ? (float)htmlTextureReadyCheckInterval : DEFAULT_HTML_READY_CHECK_INTERVAL; }
		}

		public int StaticHtmlUpdateTimes {
			get { return staticHtmlUpdateTimes > 0 ? staticHtmlUpdateTimes : DEFAULT_STATIC_HTML_UPDATE_TIMES; }
		}

		public bool VisibilityCheckEnabled {
			// Inverts the stored flag, so a struct that never had it set (false) reports the check
			// as enabled.
			get { return !visibiltyCheckIsDisabled; }
		}

		public int OverlapToVisibilityRatio {
			get { return overlapToVisibiltyRatio > 0 ? overlapToVisibiltyRatio : DEFAULT_OVERLAP_TO_VISIBILITY_RATIO; }
		}

		public int PostImpressionSummaryDelay {
			get { return postImpressionSummaryDelay > 0 ? postImpressionSummaryDelay : DEFAULT_POST_IMPRESSION_SUMMARY_DELAY; }
		}

		public float StaticHtmlUpdateInterval {
			get { return staticHtmlUpdateInterval > 0 ? (float)staticHtmlUpdateInterval : DEFAULT_STATIC_HTML_UPDATE_INTERVAL; }
		}

		public int WebViewsLoadCountLimit {
			get { return webViewsLoadCountLimit > 0 ? webViewsLoadCountLimit : DEFAULT_WEBVIEWS_LOAD_COUNT_LIMIT; }
		}

		public float InMenuUnitGreyScaleMaxDifference {
			get { return menuUnitGrayScaleMaxDifference > 0 ? (float)menuUnitGrayScaleMaxDifference : DEFAULT_IN_MENU_UNIT_GRAYSCALE_MAX_DIFF; }
		}

		public float InMenuUnitCheckInterval {
			get { return menuUnitCheckInterval > 0 ? (float)menuUnitCheckInterval : DEFAULT_IN_MENU_UNIT_CHECK_INTERVAL; }
		}

		public int AdPoolCapacity {
			get { return adPoolCapacity > 0 ? adPoolCapacity : DEFAULT_AD_POOL_CAPACITY; }
		}

		/// <summary>
		/// No fallback here, so this is null unless a value was assigned.
		/// </summary>
		public string DestinationUrlBlackList {
			get { return destinationUrlBlackList; }
		}

		/// <summary>
		/// No default is applied, so this is false until it is set.
		/// </summary>
		public bool IsTextureTransitionEnabled {
			get { return isTextureTransitionEnabled; }
		}

		public float MinTriggerSphereUnitSize {
			get { return minTriggerSphereUnitSize > 0 ? (float)minTriggerSphereUnitSize : DEFAULT_MIN_TRIGGER_SHERE_UNIT_SIZE; }
		}

		/// <summary>
		/// Returns the raw flag without inversion, unlike VisibilityCheckEnabled, so true here
		/// means the UI check is off.
		/// </summary>
		internal bool UiVisibiltyCheckIsDisabled {
			get { return uiVisibiltyCheckIsDisabled; }
		}

		internal int MinRequestSizeForCompression {
			// A value of zero or less becomes 100.
			get { return minRequestSizeForCompression > 0 ? minRequestSizeForCompression : MIN_REQUESR_SIZE_FOR_COMPRESSION; }
		}

		/// <summary>
		/// Because the getter is private, callers outside the struct can only read this through
		/// HttpRequestRetryTimes and its fallback.
		/// </summary>
		public int[] httpRetryTimes { private get; set; }

		public int adSessionDuration { private get; set; }

		public int refreshDuration { private get; set; }

		public int inactiveRefreshDuration { private get; set; }

		/// <summary>
		/// There is no defaulted counterpart, so readers get 0 when the value was never set, since
		/// that is the struct default.
		/// </summary>
		public double angleSpan { get; set; }

		public double checkInterval { private get; set; }

		public double durationBestCase { private get; set; }

		public double durationWorstCase { private get; set; }

		public double minimumAllowedBlockingOpacity { get; set; }

		public double minimumLightFactor { get; set; }

		public double maximumLightFactor { get; set; }

		public double upperBound { get; set; }

		public int overlapToVisibiltyRatio { private get; set; }

		public bool visibiltyCheckIsDisabled { private get; set; }

		public double vrMinimalOverlapArea { get; set; }

		public double vrMaximumOverlapArea { get; set; }

		public double arMinimalOverlapArea { get; set; }

		public double arMaximumOverlapArea { get; set; }

		/// <summary>
		/// Holds null unless assigned, and watermarkFontSize holds 0 in the same case; no fallback
		/// applies to either.
		/// </summary>
		public string watermarkFontName { get; set; }

		public int watermarkFontSize { get; set; }

		public double watermarkHeightRatio { get; set; }

		public double watermarkTextPadding { get; set; }

		public double animatedHtmlUpdateInterval { private get; set; }

		public double htmlTextureReadyCheckInterval { private get; set; }

		public int staticHtmlUpdateTimes { private get; set; }

		public int loadHtmlTimeout { private get; set; }

		public int postImpressionSummaryDelay { private get; set; }

		public double staticHtmlUpdateInterval { private get; set; }

		public int webViewsLoadCountLimit { private get; set; }

		public double menuUnitGrayScaleMaxDifference { private get; set; }

		public double menuUnitCheckInterval { private get; set; }

		public int adPoolCapacity { private get; set; }

		public string destinationUrlBlackList { private get; set; }

		public bool isTextureTransitionEnabled { private get; set; }

		public double minTriggerSphereUnitSize { private get; set; }

		public bool uiVisibiltyCheckIsDisabled { private get; set; }

		public int minRequestSizeForCompression { private get; set; }

		/// <summary>
		/// This runs no later than the first read of DEFAULT_HTTP_RETRY_TIMES, so the fallback
		/// branch of HttpRequestRetryTimes sees the filled array and not null.
		/// </summary>
		static SettingsData() {
			// The capacity of 3 matches the three retry entries added below, so the list never has
			// to grow.
			System.Collections.Generic.List<int> retryTimes = new System.Collections.Generic.List<int>(3);
			retryTimes.Add(3);
			retryTimes.Add(10);
			retryTimes.Add(30);
			DEFAULT_HTTP_RETRY_TIMES = retryTimes.ToArray();
		}
	}
}
