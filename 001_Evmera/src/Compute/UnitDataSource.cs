using System;
using System.Collections.Generic;

namespace Evmera.Compute
{
	using Evmera.Ads.Templates;
	using Evmera.AdUnit.Renderer;
	using Evmera.Core3;

	internal class UnitDataSource : RenderPassBase
	{
		/// <summary>
		/// Sets the number of render snapshots kept at once, which is also the expected length of
		/// the snapshot and frame index arrays.
		/// </summary>
		private const int SnapshotCount = 3;

		private RenderSnapshot[] snapshots;
		private int[] frameIndices;
		private int currentIndex;
		private UIUnitRenderer renderer;

		public UnitDataSource()
		{
		}

		public override void RequestContexts(Action<IEnumerable<AdBase>> onFillProvided)
		{
		}

		private IDataProcessor CreateProcessor()
		{
			return null;
		}

		private void PrepareSnapshots()
		{
		}

		private void Process(IDataProcessor processor)
		{
		}

		/// <summary>
		/// Reports whether every tracked frame index is ready, so processing waits for the whole
		/// set.
		/// </summary>
		private static bool AllReady(int[] indices)
		{
			return false;
		}

		/// <summary>
		/// The isSent flag travels with the fill map so the caller can tell whether the readback
		/// delivered data.
		/// </summary>
		private void OnReadbackCompleted(float[] fillMap, bool isSent)
		{
		}

		public override void Flush()
		{
		}

		private void ReleaseSnapshots()
		{
		}

		private void ResetState()
		{
		}
	}
}
