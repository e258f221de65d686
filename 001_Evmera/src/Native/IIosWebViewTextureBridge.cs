/*
 * Adds iOS controls to the shared bridge: drawing after a screen update, a frame rate, and a
 * viewability check with native check points.
 */
using System;

namespace Evmera.Native
{
	public interface IIosWebViewTextureBridge : IWebViewTextureBridge
	{
		void SetDrawScreenAfterUpdate (IntPtr ptr, bool afterScreenUpdate);
		void SetFramerate (IntPtr ptr, int framesPerSecond);
		void ViewabilityCheck (IntPtr ptr, IntPtr checkPoints, IntPtr viewabilityCallback);
	}
}
