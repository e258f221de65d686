using System;
using Evmera.Ads.Templates;
using Evmera.Bootstrap;
using Evmera.Communication.Models;
using Evmera.Core2;
using Evmera.Framework;
using Evmera.Native;
using UnityEngine;
using Debug = Evmera.Native.OES_Debug;


namespace Evmera.Ads
{
    /// <summary>
    /// Base for ad views that show a Java web view as a texture. It owns the Java object, the
    /// external texture and its RenderTexture copy.
    /// </summary>
    internal abstract class WebViewTextureBase : AdViewBase, IBridgeChannel
    {
        protected const string WebViewClassName = "com.evmera.android.webviewtexture.EvmeraWebView";
        protected const string InitializeMethodName = "Initialize";
        protected const string GetTextureIdMethodName = "getTextureId";
        protected const string LoadUrlMethodName = "loadUrl";
        protected const string LoadHtmlMethodName = "loadHtml";
        protected const string DrawMethodName = "draw";
        protected const string UpdateMethodName = "update";
        protected const string DestroyMethodName = "destroy";
        protected const string TouchMethodName = "touch";

        protected AndroidJavaObject WebViewJavaObject;
        private bool drawing;
        private Texture outputTexture;
        private RenderTexture renderTexture;

        protected Texture GetOutputTexture()
        {
            return outputTexture;
        }

        protected void SetOutputTexture(Texture value)
        {
            outputTexture = value;
        }

        protected RenderTexture GetRenderTexture()
        {
            return renderTexture;
        }

        protected void SetRenderTexture(RenderTexture value)
        {
            renderTexture = value;
        }

        protected WebViewTextureBase(RatioEntry size, int index) : base(size, index)
        {
            WebViewJavaObject = new AndroidJavaObject(WebViewClassName);
        }

        protected bool IsDrawing()
        {
            return drawing;
        }

        #region IWebView

        /// <summary>
        /// Starts drawing the Java view; its texture is brought up to date every settings'
        /// static page interval until the view hides or resets.
        /// </summary>
        public override void Show()
        {
            if (!_isInitialized)
            {
                return;
            }
            drawing = true;
            WebViewJavaObject.Call(DrawMethodName);
            SessionHolder session = SdkBootstrap.GetCurrentSession();
            var updates = new ActionScheduler((session != null ? session.GetSessionInfo().Settings : default(SettingsData)).StaticHtmlUpdateInterval, TextureUpdateAvalable);
            updates.Start();
            pendingWork = updates;
            RaiseShown();
        }

        /// <summary>
        /// The view's commands to the Java view: load an address or markup (the page has loaded
        /// when the call returns), reload it, stop drawing, destroy it.
        /// </summary>
        protected override void OnCommand(int code, string data)
        {
            switch (code)
            {
                case LoadUrlCode:
                    WebViewJavaObject.Call(LoadUrlMethodName, data);
                    pageLoaded.Raise();
                    break;
                case LoadMarkupCode:
                    adMarkup = data;
                    WebViewJavaObject.Call(LoadHtmlMethodName, data);
                    pageLoaded.Raise();
                    break;
                case ReloadCode:
                    if (!string.IsNullOrEmpty(url))
                    {
                        WebViewJavaObject.Call(LoadUrlMethodName, url);
                    }
                    else if (!string.IsNullOrEmpty(adMarkup))
                    {
                        WebViewJavaObject.Call(LoadHtmlMethodName, adMarkup);
                    }
                    break;
                case HideCode:
                    drawing = false;
                    break;
                case CloseCode:
                    drawing = false;
                    _isInitialized = false;
                    WebViewJavaObject.Call(DestroyMethodName);
                    break;
            }
        }

        /// <summary>
        /// Forwards the touch to the Java view at (x, y); a touch on a link is a
        /// click that leads there. If no Java object exists yet, it only logs.
        /// </summary>
        public override void Touch(Vector2 point)
        {
            if (WebViewJavaObject != null)
            {
                string link = WebViewJavaObject.Call<string>(TouchMethodName, point.x, point.y);
                if (!string.IsNullOrEmpty(link))
                {
                    RaiseClicked(link);
                }
            }
            else
            {
                OES_Debug.Log("touch is null");
            }
        }

        /// <summary>
        /// Creates the Java view at Width x Height and wraps its GPU texture id in a Unity external
        /// texture. That texture is copied into a RenderTexture, which is then shown on TargetRenderer.
        /// </summary>
        protected override void OnDataReceived()
        {
            OES_Debug.Log($"Start InitializeInternal");

            // drawing is set before the Java initialize call, so it stays true even if texture
            // creation fails below.
            drawing = true;
            WebViewJavaObject.Call(InitializeMethodName, Context, Width, Height);

            int textureId = WebViewJavaObject.Call<int>(GetTextureIdMethodName);
            // Id 0 means the Java side produced no texture. Returning here leaves _isInitialized
            // false and no material changes.
            if (textureId == 0)
            {
                OES_Debug.Log($"Texture ID CreationFailed");

                return;
            }

            OES_Debug.Log($"Start Texture a creation");

            const string outputTextureName = "com.evmera.android.OES.Texture";
            var viewTexture = new RenderTexture(Width, Height, 0, RenderTextureFormat.ARGB32);
            SetOutputTexture(Texture2D.CreateExternalTexture(Width, Height, TextureFormat.RGBA32, false, false, new IntPtr(textureId)));
            GetOutputTexture().name = outputTextureName;
            GetOutputTexture().filterMode = FilterMode.Bilinear;
            viewTexture.name = "com.Unity.android." + Width + "x" + Height + "OES.Texture";
            SetRenderTexture(viewTexture);
            ExternalTextureCopier.CopyTexture(GetOutputTexture(), GetRenderTexture());
            SetTexture(viewTexture);
            // A UI unit has no renderer: it takes the texture from the view's thumbnail.
            if (TargetRenderer == null)
            {
                _isInitialized = true;
                RaiseInitialized();
                return;
            }
            // Drawn one queue step before the shader's default, ahead of objects that use that
            // shader's own queue.
            TargetMaterial.renderQueue = TargetMaterial.shader.renderQueue - 1;
            // The material shows the RenderTexture copy, not the external texture itself.
            TargetMaterial.mainTexture = viewTexture;
            TargetRenderer.sharedMaterial = TargetMaterial;

            TargetRenderer.sharedMaterial.mainTextureOffset = Vector2.zero;
            TargetRenderer.sharedMaterial.mainTextureScale = new Vector2(1, 1);
            // Set only after the texture and material are fully assigned.
            _isInitialized = true;
            RaiseInitialized();
        }

        #endregion
    }
}
