/*
 * iOS web view drawn into a texture. Initialize takes an HTML load timeout. Create takes a texture
 * pointer, a size, a listener id and a scale, and returns an instance handle. Every other member
 * passes that handle to update, load a URL or HTML, run JavaScript, or destroy the view.
 */
using Evmera.Native;
using System;

namespace Evmera
{
	public interface IIosWebViewTexture : INativeClass
	{
		void Initialize (int loadHtmlTimeout);
		IntPtr NativeEvmeraWebViewTextureCreate (IntPtr textureId, int width, int height, int eventListenerId, int scale);
		void NativeEvmeraWebViewTextureUpdateTexture (IntPtr instance);
		void NativeEvmeraWebViewTextureLoadUrl (IntPtr instance, string url);
		void NativeEvmeraWebViewTextureLoadHtml (IntPtr instance, string html);
		void NativeEvmeraWebViewTextureRunJavaScript (IntPtr instance, string javaScriptString);
		void NativeEvmeraWebViewTextureDestroy (IntPtr instance);
	}
}
