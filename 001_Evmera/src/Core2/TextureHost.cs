/*
 * Abstract base for hosts of a native web view texture. Each host holds a native texture pointer,
 * a bridge built by the subclass's CreateBridge, relay fields and a cached preview texture. Static
 * maps keyed by native handle and a release queue are shared by every host. Static handlers
 * receive native events as a handle plus values, and each private closure class holds fields that
 * match one handler's parameters.
 */
using System;
using System.Collections.Generic;
using Evmera.Native;
using UnityEngine;

namespace Evmera.Core2
{
	internal abstract class TextureHost
	{
		public ActionRelay Origin;
		public ActionRelay Scale;
		public ActionRelay Padding;
		public ValueActionRelay<string> PageNames;
		public ValueActionRelay<string> Tags;
		public ValueActionRelay<float[]> Weights;
		protected static IntPtr NullHandle;
		/// <summary>
		/// Static and keyed by native handle, so one map is shared by every host instance.
		/// </summary>
		private static Dictionary<IntPtr, TextureHost> handleLookup;
		private static Dictionary<IntPtr, TextureHost> pendingLookup;
		/// <summary>
		/// Protected, unlike the two maps above, so subclasses can read it.
		/// </summary>
		protected static Dictionary<IntPtr, TextureHost> ActiveInstances;
		private static Queue<TextureHost> releaseQueue;
		protected IntPtr NativeTexture;
		protected IWebViewTextureBridge TextureBridge;
		protected string ResourceName;
		protected string DisplayName;
		protected int Revision;
		protected const long DefaultTimeout = 100L;
		private Texture previewTexture;

		protected abstract IWebViewTextureBridge CreateBridge();

		public abstract void UpdateIndices(int[] indices);

		/// <summary>
		/// Returns default(int), that is 0, on every call.
		/// </summary>
		public static int ReadDefaultInt()
		{
			return default(int);
		}

		/// <summary>
		/// Returns IntPtr.Zero for any texture, including null; the argument is not read.
		/// </summary>
		public IntPtr GetNativeHandle(Texture texture)
		{
			return default(IntPtr);
		}

		public void SetSize(Vector2 size)
		{
		}

		public void SetLabel(string label)
		{
		}

		public void SetSource(string source)
		{
		}

		/// <summary>
		/// Returns IntPtr.Zero on every call.
		/// </summary>
		public static IntPtr AllocateHandle()
		{
			return default(IntPtr);
		}

		public virtual void LoadUrl(string url)
		{
		}

		public void SetVisible(bool visible)
		{
		}

		public virtual void SetQuality(int quality)
		{
		}

		private void UpdateState()
		{
		}

		public void SetText(string text)
		{
		}

		public void Refresh()
		{
		}

		private void ApplyText(string text)
		{
		}

		public static void Initialize()
		{
		}

		private static void OnNativeLoaded(IntPtr handle)
		{
		}

		private static void OnNativeFailed(IntPtr handle, int code, string message)
		{
		}

		private static void OnNativeResized(IntPtr handle)
		{
		}

		private static void OnNativeUrlChanged(IntPtr handle, string url)
		{
		}

		private static void OnNativeCompleted(IntPtr handle, string path)
		{
		}

		/// <summary>
		/// Protected, unlike the other native handlers, so subclasses can call it; FrameClosure's
		/// fields match its handle, frame and code.
		/// </summary>
		protected static void OnFrameUpdated(IntPtr handle, IntPtr frame, int code)
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnMessage(int code, string message)
		{
		}

		protected virtual void OnShown()
		{
		}

		protected virtual void OnTitleChanged(string title)
		{
		}

		private void UpdateTitle(string title)
		{
		}

		protected void ApplyWeights(float[] weights)
		{
		}

		private void Attach()
		{
		}

		private void Detach()
		{
		}

		private void DestroyTexture()
		{
		}

		private static void ProcessReleaseQueue()
		{
		}

		/// <summary>
		/// Returns null, so callers get no delegate to invoke.
		/// </summary>
		private Action CreateCallback()
		{
			return null;
		}

		/// <summary>
		/// Null until SetPreviewTexture stores a texture; afterwards returns whatever was last
		/// stored.
		/// </summary>
		public Texture GetPreviewTexture()
		{
			return previewTexture;
		}

		private void SetPreviewTexture(Texture texture)
		{
			previewTexture = texture;
		}

		/// <summary>
		/// Holds one handle, matching OnNativeLoaded's single parameter.
		/// </summary>
		private sealed class PointerClosure
		{
			public IntPtr TextureHandle;

			internal void HandleLoaded()
			{
			}
		}

		/// <summary>
		/// Fields mirror OnNativeFailed's pointer, code and message.
		/// </summary>
		private sealed class TextureCallbackClosure
		{
			public IntPtr Target;
			public int Index;
			public string Message;

			internal void HandleFailed()
			{
			}
		}

		private sealed class ResizeClosure
		{
			public IntPtr Host;

			internal void HandleResized()
			{
			}
		}

		/// <summary>
		/// Pairs a pointer with a URL string, as OnNativeUrlChanged receives them.
		/// </summary>
		private sealed class UrlClosure
		{
			public IntPtr Source;
			public string Url;

			internal void HandleUrlChanged()
			{
			}
		}

		private sealed class LoadClosure
		{
			public IntPtr Surface;
			public string Path;

			internal void HandleCompleted()
			{
			}
		}

		private sealed class FrameClosure
		{
			public IntPtr Context;
			public int Code;
			public IntPtr Frame;

			internal void HandleFrame()
			{
			}
		}
	}
}
