using Evmera.Framework;
using Evmera.Core;
using Evmera.AdUnit;
using UnityEngine;

namespace Evmera.Core2
{
	internal static class UnitRatios
	{
		/// <summary>
		/// Format string with a single placeholder, filled with the ratio value that had no match.
		/// </summary>
		private const string UnknownRatioMessage = "Unknown Unit Ratio value: {0}";

		/// <summary>
		/// Default stays zero-sized, since no static initializer assigns it.
		/// </summary>
		internal static readonly IntSize Default;

		private static readonly IntSize landscapeSize;

		private static readonly IntSize portraitSize;

		private static readonly IntSize squareSize;

		/// <summary>
		/// Returns a zeroed RatioEntry whatever the settings or descriptor.
		/// </summary>
		internal static RatioEntry GetRatio(UnitSettings settings, AdDescriptor descriptor)
		{
			return default(RatioEntry);
		}

		internal static RatioEntry GetRatioForUnit(BaseUnit unit, AdDescriptor descriptor)
		{
			return default(RatioEntry);
		}

		private static RatioEntry BuildEntry(IntSize size, IntSize reference)
		{
			return default(RatioEntry);
		}

		private static IntSize GetSizeFor(AdDescriptor descriptor)
		{
			return default(IntSize);
		}

		private static IntSize GetSizeForRatio(UnitRatio ratio)
		{
			return default(IntSize);
		}

		/// <summary>
		/// Always false, so portrait-dependent choices take the non-portrait path.
		/// </summary>
		private static bool IsPortrait()
		{
			return false;
		}
	}
}
