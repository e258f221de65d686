using System;
using UnityEngine;
using UnityEngine.Rendering;

namespace Evmera.Ads.Templates
{
	using Evmera.Core;

	/// <summary>
	/// An alternative readback path built on Unity's AsyncGPUReadback, sharing the RenderBufferBase
	/// contract with GpuReadbackHandler.
	/// </summary>
	internal class ComputeReadbackFallback : RenderBufferBase
	{
		public ComputeReadbackFallback()
		{
		}

		internal override void ReadBack(ComputeBuffer buffer, Action<float[], bool> callback)
		{
		}

		internal override void Release()
		{
		}

		private void OnReadbackDone(AsyncGPUReadbackRequest asyncGPUReadbackRequest)
		{
		}

		private static void NotifyResult(float[] fillMap, bool succeeded)
		{
		}
	}
}
