using System;
using UnityEngine;

namespace Evmera.Core2
{
    /// <summary>
    /// The native side of an ad view: the commands the view sends it (a code with or without
    /// data), the view's state code, its pending work, the relay told when its page loads again,
    /// and the renderer and material its texture is shown with. A platform view receives the
    /// commands in OnCommand.
    /// </summary>
    internal abstract class ContextBase
    {
        /// <summary>
        /// Codes of the commands the views send.
        /// </summary>
        internal const int HideCode = 2;
        internal const int MarkupLoadingCode = 32;
        internal const int LoadUrlCode = 38;
        internal const int RedrawCode = 40;
        internal const int ReloadCode = 41;
        internal const int CloseCode = 42;
        internal const int LoadMarkupCode = 43;
        internal const int EventCode = 44;
        internal const int ScriptCode = 45;

        private int state = -1;

        /// <summary>
        /// The view's pending work (its drawing loop), disposed when the view hides or resets.
        /// </summary>
        protected IDisposable pendingWork;

        /// <summary>
        /// Told when the page loaded in the view has finished loading; set while a page is loaded.
        /// </summary>
        protected ActionRelay pageLoaded;

        /// <summary>
        /// The renderer the view's texture is shown on and the material it is shown with.
        /// </summary>
        protected Renderer TargetRenderer;

        protected Material TargetMaterial;

        protected bool _isInitialized;

        /// <summary>
        /// The Android context: the application's context of Unity's current activity.
        /// </summary>
        protected AndroidJavaObject Context
        {
            get
            {
                return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").Call<AndroidJavaObject>("getApplicationContext");
            }
        }

        /// <summary>
        /// Shows the view's texture on the renderer with the material.
        /// </summary>
        internal void Attach(Renderer renderer, Material material)
        {
            TargetRenderer = renderer;
            TargetMaterial = material;
        }

        internal int GetState()
        {
            return state;
        }

        internal void SetState(int value)
        {
            state = value;
        }

        internal void SendCommand(int code, string data)
        {
            if (code == LoadUrlCode || code == LoadMarkupCode)
            {
                StartPage();
            }
            OnCommand(code, data);
        }

        internal void SendCommand(int code)
        {
            OnCommand(code, null);
        }

        /// <summary>
        /// Loads markup with the url it is relative to.
        /// </summary>
        internal void LoadMarkup(string baseUrl, string markup)
        {
            StartPage();
            OnCommand(LoadMarkupCode, markup);
        }

        /// <summary>
        /// Tells the native side of an event of the view, by name.
        /// </summary>
        internal void SendEvent(object sender, string eventName)
        {
            OnCommand(EventCode, eventName);
        }

        protected virtual void OnCommand(int code, string data)
        {
        }

        /// <summary>
        /// Called each time the page loaded in the view finishes loading.
        /// </summary>
        protected virtual void OnPageLoaded()
        {
        }

        private void StartPage()
        {
            pageLoaded = new ActionRelay();
            pageLoaded.Add(OnPageLoaded);
        }
    }
}
