namespace Evmera.Communication.Models {
	/// <summary>
	/// Settings record for the ad kit. The lowercase members take the values the ad server sends,
	/// and the PascalCase members expose them to the rest of the kit. Most values have a DEFAULT_
	/// constant to fall back on.
	/// </summary>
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
		/// This is static readonly data rather than a const because C# cannot declare an array as a
		/// constant, so the static constructor fills it.
		/// </summary>
		private static int[] DEFAULT_HTTP_RETRY_TIMES;

		private const float DEFAULT_IN_MENU_UNIT_GRAYSCALE_MAX_DIFF = 0.7f;

		private const float DEFAULT_IN_MENU_UNIT_CHECK_INTERVAL = 0.5f;

		private const int DEFAULT_AD_POOL_CAPACITY = 15;

		private const float DEFAULT_MIN_TRIGGER_SHERE_UNIT_SIZE = 0.01f;

		/// <summary>
		/// Requests at or below this size are a candidate threshold for skipping compression. Keep
		/// it in step with MinRequestSizeForCompression.
		/// </summary>
		private const int MIN_REQUESR_SIZE_FOR_COMPRESSION = 100;

		public int[] HttpRequestRetryTimes {
			get { return default(int[]); }
		}

		public int AdSessionDuration {
			get { return default(int); }
		}

		public int RefreshDuration {
			get { return default(int); }
		}

		public int InactiveRefreshDuration {
			get { return default(int); }
		}

		public float AnimatedHtmlUpdateInterval {
			get { return default(float); }
		}

		public float CheckInterval {
			get { return default(float); }
		}

		public float DurationBestCase {
			get { return default(float); }
		}

		public float DurationWorstCase {
			get { return default(float); }
		}

		public int LoadHtmlTimeout {
			get { return default(int); }
		}

		public float HtmlTextureReadyCheckInterval {
			get { return default(float); }
		}

		public int StaticHtmlUpdateTimes {
			get { return default(int); }
		}

		public bool VisibilityCheckEnabled {
			get { return default(bool); }
		}

		public int OverlapToVisibilityRatio {
			get { return default(int); }
		}

		public int PostImpressionSummaryDelay {
			get { return default(int); }
		}

		public float StaticHtmlUpdateInterval {
			get { return default(float); }
		}

		public int WebViewsLoadCountLimit {
			get { return default(int); }
		}

		public float InMenuUnitGreyScaleMaxDifference {
			get { return default(float); }
		}

		public float InMenuUnitCheckInterval {
			get { return default(float); }
		}

		public int AdPoolCapacity {
			get { return default(int); }
		}

		/// <summary>
		/// The blocked link list is held as one string, not a collection, so callers must split it
		/// themselves.
		/// </summary>
		public string DestinationUrlBlackList {
			get { return default(string); }
		}

		public bool IsTextureTransitionEnabled {
			get { return default(bool); }
		}

		public float MinTriggerSphereUnitSize {
			get { return default(float); }
		}

		internal bool UiVisibiltyCheckIsDisabled {
			get { return default(bool); }
		}

		internal int MinRequestSizeForCompression {
			get { return default(int); }
		}

		/// <summary>
		/// Outside code can set these members but only this struct can read them. Several take
		/// double while the matching public members give float, so large or very precise server
		/// values lose precision on the way out.
		/// </summary>
		public int[] httpRetryTimes { private get; set; }

		public int adSessionDuration { private get; set; }

		public int refreshDuration { private get; set; }

		public int inactiveRefreshDuration { private get; set; }

		/// <summary>
		/// Unlike most incoming fields, this one and the light, bound and overlap-area fields below
		/// have a public getter and no DEFAULT_ constant. Callers read the raw server value
		/// directly, and it is 0 when unset.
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
		/// The watermark members have no fallback, so a missing font name stays null.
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
		/// Builds the default retry schedule once per type load. Each entry is one delay, in order,
		/// giving three retries: 3, then 10, then 30.
		/// </summary>
		static SettingsData() {
			global::System.Collections.Generic.List<int> retryTimes = new global::System.Collections.Generic.List<int>(3);
			retryTimes.Add(3);
			retryTimes.Add(10);
			retryTimes.Add(30);
			global::Evmera.Communication.Models.SettingsData.DEFAULT_HTTP_RETRY_TIMES = retryTimes.ToArray();
		}
	}
}
