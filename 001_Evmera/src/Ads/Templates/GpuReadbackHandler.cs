using System;
using System.Runtime.InteropServices;
using AOT;
using UnityEngine;

namespace Evmera.Ads.Templates
{
	using Evmera.Core;

	internal class GpuReadbackHandler : RenderBufferBase
	{
		/// <summary>
		/// Stages of a native readback request, as passed back through the native callback.
		/// </summary>
		private enum ReadbackState
		{
			Idle = 0,
			Requested = 1,
			Completed = 2,
			Failed = 3
		}

		/// <summary>
		/// The state here is static, so only one native readback can be tracked at a time across
		/// all instances.
		/// </summary>
		private static GCHandle pinnedHandle;
		private static float[] data;
		private static bool isRequested;
		private static bool isCompleted;

		public GpuReadbackHandler()
		{
		}

		internal override void ReadBack(ComputeBuffer buffer, Action<float[], bool> callback)
		{
		}

		internal override void Release()
		{
		}

		private static void FreeHandle()
		{
		}

		/// <summary>
		/// This is static and marked for IL2CPP so native code can invoke it through a function
		/// pointer.
		/// </summary>
		[MonoPInvokeCallback(typeof(ReadbackState))]
		private static void OnNativeCallback(ReadbackState state)
		{
		}

		private static void HandleState(ReadbackState state)
		{
		}

		private static void NotifyResult(float[] values, bool succeeded)
		{
		}
	}
}
