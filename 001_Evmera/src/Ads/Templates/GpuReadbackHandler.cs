/*
 * Reads a compute buffer back through a native bridge. ReadBack pins a new float array and hands
 * NativeRenderBridge its address, the buffer's native pointer, the byte size and a function
 * pointer. The native side reports a state through OnNativeCallback. HandleState turns Completed
 * or Failed into one NotifyResult call, which unpins the array, sets the shared state and fires
 * the stored callback. Every field is static, so a new ReadBack replaces any earlier request.
 */
using System;
using System.Runtime.InteropServices;
using AOT;
using UnityEngine;

namespace Evmera.Ads.Templates
{
	using Evmera.Core;

	internal class GpuReadbackHandler : RenderBufferBase
	{
		private enum ReadbackState
		{
			Idle = 0,
			Requested = 1,
			Completed = 2,
			Failed = 3
		}

		private delegate void NativeCallback(ReadbackState state);

		/// <summary>
		/// Kept referenced while the native side may call it.
		/// </summary>
		private static readonly NativeCallback nativeCallback = OnNativeCallback;

		private static GCHandle pinnedHandle;
		private static float[] data;
		private static bool isRequested;
		private static bool isCompleted;

		public GpuReadbackHandler()
		{
		}

		/// <summary>
		/// The native side copies the buffer into a pinned array and calls back with the state.
		/// </summary>
		internal override void ReadBack(ComputeBuffer buffer, Action<float[], bool> callback)
		{
			// Unpins the previous request's array first, so a repeated ReadBack does not leave it
			// pinned.
			FreeHandle();
			data = new float[buffer.count];
			pinnedHandle = GCHandle.Alloc(data, GCHandleType.Pinned);
			ReadbackCallback = callback;
			CurrentState = RenderBufferBase.ReadbackState.Pending;
			isRequested = true;
			isCompleted = false;
			// The size is in bytes: a buffer of 256 floats gives 1024.
			NativeRenderBridge.SetTextureData(pinnedHandle.AddrOfPinnedObject(), buffer.GetNativeBufferPtr(), data.Length * sizeof(float), Marshal.GetFunctionPointerForDelegate(nativeCallback));
		}

		internal override void Release()
		{
			FreeHandle();
			isRequested = false;
			ReadbackCallback = null;
		}

		private static void FreeHandle()
		{
			if (pinnedHandle.IsAllocated)
			{
				pinnedHandle.Free();
			}
		}

		[MonoPInvokeCallback(typeof(NativeCallback))]
		private static void OnNativeCallback(ReadbackState state)
		{
			HandleState(state);
		}

		/// <summary>
		/// Only a requested readback completes or fails.
		/// </summary>
		private static void HandleState(ReadbackState state)
		{
			if (!isRequested)
			{
				return;
			}
			if (state == ReadbackState.Completed)
			{
				isCompleted = true;
				NotifyResult(data, true);
			}
			else if (state == ReadbackState.Failed)
			{
				NotifyResult(null, false);
			}
		}

		private static void NotifyResult(float[] values, bool succeeded)
		{
			// Cleared first so a second native report for the same request is ignored by
			// HandleState.
			isRequested = false;
			FreeHandle();
			CurrentState = succeeded ? RenderBufferBase.ReadbackState.Ready : RenderBufferBase.ReadbackState.Failed;
			Action<float[], bool> callback = ReadbackCallback;
			ReadbackCallback = null;
			if (callback != null)
			{
				callback(values, succeeded);
			}
		}
	}
}
