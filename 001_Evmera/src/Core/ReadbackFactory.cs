using Evmera.Ads.Templates;
using UnityEngine;
using UnityEngine.Rendering;

namespace Evmera.Core
{
	/// <summary>
	/// Picks which RenderBufferBase implementation performs GPU readback.
	/// </summary>
	internal static class ReadbackFactory
	{
		/// <summary>
		/// The native readback under OpenGL ES (the SDK's GL bridge), else Unity's asynchronous
		/// readback.
		/// </summary>
		internal static RenderBufferBase Create()
		{
			if (SystemInfo.graphicsDeviceType == GraphicsDeviceType.OpenGLES3 || SystemInfo.graphicsDeviceType == GraphicsDeviceType.OpenGLES2)
			{
				return new GpuReadbackHandler();
			}
			return new ComputeReadbackFallback();
		}
	}
}
