/*
 * Reads a compute buffer back through Unity's AsyncGPUReadback. ReadBack stores the callback and
 * marks the state Pending. OnReadbackDone turns the request into a float array, or null on error.
 * NotifyResult then sets Ready or Failed. The callback and state are static, so every instance
 * shares them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

namespace Evmera.Ads.Templates
{
	using Evmera.Core;

	internal class ComputeReadbackFallback : RenderBufferBase
	{
		public ComputeReadbackFallback()
		{
		}

		internal override void ReadBack(ComputeBuffer buffer, Action<float[], bool> callback)
		{
			ReadbackCallback = callback;
			CurrentState = ReadbackState.Pending;
			AsyncGPUReadback.Request(buffer, OnReadbackDone);
		}

		internal override void Release()
		{
			ReadbackCallback = null;
			CurrentState = ReadbackState.Pending;
		}

		private void OnReadbackDone(AsyncGPUReadbackRequest request)
		{
			if (request.hasError)
			{
				NotifyResult(null, false);
				return;
			}
			NotifyResult(request.GetData<float>().ToArray(), true);
		}

		private static void NotifyResult(float[] fillMap, bool succeeded)
		{
			CurrentState = succeeded ? ReadbackState.Ready : ReadbackState.Failed;
			Action<float[], bool> callback = ReadbackCallback;
			// Cleared before invoking so the callback fires once, and a ReadBack started inside it
			// keeps its own callback.
			ReadbackCallback = null;
			if (callback != null)
			{
				callback(fillMap, succeeded);
			}
		}
	}
}
