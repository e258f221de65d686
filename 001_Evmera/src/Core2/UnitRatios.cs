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
		/// Default stays zero-sized: no size.
		/// </summary>
		internal static readonly IntSize Default;

		private static readonly IntSize landscapeSize;

		private static readonly IntSize portraitSize;

		private static readonly IntSize squareSize;

		static UnitRatios()
		{
			landscapeSize = new IntSize(1024, 576);
			portraitSize = new IntSize(576, 1024);
			squareSize = new IntSize(512, 512);
		}

		/// <summary>
		/// The size an ad is drawn at: the descriptor's own size, else the size of the unit's ratio.
		/// </summary>
		internal static RatioEntry GetRatio(UnitSettings settings, AdDescriptor descriptor)
		{
			return BuildEntry(GetSizeFor(descriptor), GetSizeForRatio(settings.Ratio));
		}

		internal static RatioEntry GetRatioForUnit(BaseUnit unit, AdDescriptor descriptor)
		{
			return GetRatio(unit.Settings, descriptor);
		}

		/// <summary>
		/// The scale is how many times the reference size holds the size (at least 1), so small
		/// creatives are drawn sharp at the unit's size.
		/// </summary>
		private static RatioEntry BuildEntry(IntSize size, IntSize reference)
		{
			if (size.IsEmpty)
			{
				return new RatioEntry(reference.Width, reference.Height, 1);
			}
			int scale = Mathf.Max(1, Mathf.Min(reference.Width / size.Width, reference.Height / size.Height));
			return new RatioEntry(size.Width, size.Height, scale);
		}

		private static IntSize GetSizeFor(AdDescriptor descriptor)
		{
			return descriptor != null ? new IntSize(descriptor.Width, descriptor.Height) : Default;
		}

		private static IntSize GetSizeForRatio(UnitRatio ratio)
		{
			switch (ratio)
			{
				case UnitRatio.Box:
					return squareSize;
				case UnitRatio.Portrait:
					return portraitSize;
				case UnitRatio.Landscape:
				case UnitRatio.WideLandscape:
					return landscapeSize;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(ratio), string.Format(UnknownRatioMessage, ratio));
			}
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
