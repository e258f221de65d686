using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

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

		private Action<IEnumerable<AdBase>> fillProvided;

		public UnitDataSource()
		{
			PrepareSnapshots();
		}

		/// <summary>
		/// Takes a snapshot of the drawn UI unit's ad each call; once the ring holds a snapshot
		/// for each slot, the oldest is read back (the GPU has finished it) and the ads get their
		/// fill. Without a drawn UI ad the answer is empty.
		/// </summary>
		public override void RequestContexts(Action<IEnumerable<AdBase>> onFillProvided)
		{
			renderer = ActiveRenderers().OfType<UIUnitRenderer>().FirstOrDefault(candidate => candidate.Unit.Ad != null);
			if (renderer == null)
			{
				onFillProvided(new AdBase[0]);
				return;
			}
			fillProvided = onFillProvided;
			if (snapshots[currentIndex] != null)
			{
				snapshots[currentIndex].Release();
			}
			snapshots[currentIndex] = new RenderSnapshot(new AdBase[] { renderer.Unit.Ad });
			frameIndices[currentIndex] = Time.frameCount;
			currentIndex = (currentIndex + 1) % SnapshotCount;
			if (AllReady(frameIndices))
			{
				Process(GetOldestSnapshot());
			}
		}

		/// <summary>
		/// The oldest snapshot, next in the ring.
		/// </summary>
		private IDataProcessor GetOldestSnapshot()
		{
			return snapshots[currentIndex];
		}

		private void PrepareSnapshots()
		{
			snapshots = new RenderSnapshot[SnapshotCount];
			frameIndices = new int[SnapshotCount];
			currentIndex = 0;
		}

		private void Process(IDataProcessor processor)
		{
			processor.ProcessSamples(frameIndices, OnReadbackCompleted);
		}

		/// <summary>
		/// Reports whether every tracked frame index is ready, so processing waits for the whole
		/// set.
		/// </summary>
		private static bool AllReady(int[] indices)
		{
			return indices.Length == SnapshotCount && indices.All(index => index > 0);
		}

		/// <summary>
		/// The succeeded flag travels with the fill map so the caller can tell whether the readback
		/// delivered data.
		/// </summary>
		private void OnReadbackCompleted(float[] fillMap, bool succeeded)
		{
			Action<IEnumerable<AdBase>> callback = fillProvided;
			fillProvided = null;
			if (callback == null)
			{
				return;
			}
			if (!succeeded || fillMap == null)
			{
				callback(new AdBase[0]);
				return;
			}
			AdBase[] ads = snapshots[currentIndex].Ads;
			for (int i = 0; i < ads.Length && i < fillMap.Length; i++)
			{
				ads[i].Fill = fillMap[i];
			}
			callback(ads);
		}

		public override void Flush()
		{
			ReleaseSnapshots();
			ResetState();
		}

		private void ReleaseSnapshots()
		{
			foreach (RenderSnapshot snapshot in snapshots)
			{
				if (snapshot != null)
				{
					snapshot.Release();
				}
			}
		}

		private void ResetState()
		{
			PrepareSnapshots();
			renderer = null;
			fillProvided = null;
		}
	}
}
