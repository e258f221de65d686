/*
 * Shared bridge to a native web view drawn into a texture. Create takes a pointer, a size, a load
 * timeout and a scale, and returns a handle. Every other member takes that handle first. The SetOn
 * methods register native callback pointers for clicks, errors, page finish, a passed texture
 * check and an HTML load timeout.
 */
using System;

namespace Evmera.Native
{
    public interface IWebViewTextureBridge : INativeClass
    {
        IntPtr Create (IntPtr cbo, int width, int height, int loadTimeout, int scale);
        void SetOnClicked (IntPtr ptr, IntPtr onClickedDelegate);
        void SetOnReceiveError (IntPtr ptr, IntPtr onReceivedErrorDelegate);
        void SetOnPageFinished (IntPtr ptr, IntPtr onPageFinishedDelegate);
        void SetOnTextureCheckPassed (IntPtr ptr, IntPtr onTextureCheckPassedDelegate);
        void SetOnHtmlLoadTimeout (IntPtr ptr, IntPtr onHtmlLoadTimeoutDelegate);
        void LoadData (IntPtr ptr, string data);
        void LoadURL (IntPtr ptr, string url);
        void SetRenderActive (IntPtr ptr, bool active);
        void Destroy (IntPtr ptr, string data);
        void Touch (IntPtr ptr, float x, float y);
        void SendViewabilityData(IntPtr ptr, string data);
        void TriggerViewedImpression(IntPtr ptr, string data);
    }
}
