/*
 * Keeps this instance's feature flags keyed by name; properties read them, and the SDK reaches the
 * dictionary through the internal accessor.
 */
using System;
using System.Collections.Generic;

namespace Evmera
{
	public class EvmeraLocalFeatures
	{
		internal const string FeatureNotEnabledFormat = "Feature {0} not enabled";

		internal const string CustomViewportFeatureKey = "EnabledCustomViewportHandling";

		private readonly Dictionary<string, bool> featureFlags = new Dictionary<string, bool>();

		public bool EnabledCustomViewportHandling
		{
			get
			{
				bool enabled;
				// A missing key reads as disabled, like a stored false.
				return featureFlags.TryGetValue(CustomViewportFeatureKey, out enabled) && enabled;
			}
		}

		[Obsolete]
		public bool DisableSRPCheck
		{
			get
			{
				return default(bool);
			}
		}

		/// <summary>
		/// Returns the instance's own dictionary, so entries added through it change what the
		/// properties report.
		/// </summary>
		internal static Dictionary<string, bool> GetFeatureFlags(EvmeraLocalFeatures features)
		{
			return features.featureFlags;
		}
	}
}
