/*
 * Base for ad views that drive a page by sending numbered commands to its context. OpenUrl loads
 * either a url or stored markup, SetAdMarkup passes markup through script calls, and Hide,
 * StopShowing and Reset take the page down by sending Release codes. Subscribers join eight
 * callback lists through Add/Remove pairs, and the view raises them on load, tap, close or
 * failure. Each view built with an index goes into a static table and becomes the last index,
 * which ViewFactory reads to number the next view. OnDataReceived runs before any url or markup is
 * sent, whenever _isInitialized is false.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Evmera.Framework;
using Evmera.Utility;
using System.Collections.Generic;
using Evmera.Core2;
using Evmera.Bootstrap;

namespace Evmera.Ads.Templates
{
	/// <summary>
	/// Subclasses supply Update, Show and OnDataReceived; the rest is shared command and event
	/// plumbing.
	/// </summary>
	internal abstract class AdViewBase : ContextBase, IAdEvents
	{
		public abstract void Update();

		public abstract void Show();

		protected abstract void OnDataReceived();

		public void AddInitialized(Action handler)
		{
			// Combine keeps earlier handlers, so a handler added twice runs twice on each raise,
			// and a null handler leaves the list unchanged.
			this.initialized = (Action)Delegate.Combine(this.initialized, handler);
		}

		public void RemoveInitialized(Action handler)
		{
			// Remove drops only the last matching entry, so a handler added twice needs two
			// removals, and removing one that was never added changes nothing.
			this.initialized = (Action)Delegate.Remove(this.initialized, handler);
		}

		public void AddLoaded(Action handler)
		{
			this.loaded = (Action)Delegate.Combine(this.loaded, handler);
		}

		public void RemoveLoaded(Action handler)
		{
			this.loaded = (Action)Delegate.Remove(this.loaded, handler);
		}

		public void AddFailed(Action handler)
		{
			this.failed = (Action)Delegate.Combine(this.failed, handler);
		}

		public void RemoveFailed(Action handler)
		{
			this.failed = (Action)Delegate.Remove(this.failed, handler);
		}

		public void AddClosed(Action handler)
		{
			this.closed = (Action)Delegate.Combine(this.closed, handler);
		}

		public void RemoveClosed(Action handler)
		{
			this.closed = (Action)Delegate.Remove(this.closed, handler);
		}

		public void AddClicked(Action handler)
		{
			this.clicked = (Action)Delegate.Combine(this.clicked, handler);
		}

		public void RemoveClicked(Action handler)
		{
			this.clicked = (Action)Delegate.Remove(this.clicked, handler);
		}

		public void AddShown(Action value)
		{
			this.shown = (Action)Delegate.Combine(this.shown, value);
		}

		public void RemoveShown(Action value)
		{
			this.shown = (Action)Delegate.Remove(this.shown, value);
		}

		public void AddMessageReceived(Action<string> handler)
		{
			this.messageReceived = (Action<string>)Delegate.Combine(this.messageReceived, handler);
		}

		public void RemoveMessageReceived(Action<string> handler)
		{
			this.messageReceived = (Action<string>)Delegate.Remove(this.messageReceived, handler);
		}

		public void AddRewarded(Action handler)
		{
			this.rewarded = (Action)Delegate.Combine(this.rewarded, handler);
		}

		public void RemoveRewarded(Action handler)
		{
			this.rewarded = (Action)Delegate.Remove(this.rewarded, handler);
		}

		/// <summary>
		/// Null until a subclass calls SetTexture; TextureUpdateAvalable checks this same field.
		/// </summary>
		public virtual Texture Thumbnail()
		{
			return this.texture;
		}

		protected virtual void SetTexture(Texture value)
		{
			this.texture = value;
		}

		public RatioEntry GetAdSize()
		{
			return this.adSize;
		}

		private void SetAdSize(RatioEntry size)
		{
			this.adSize = size;
		}

		/// <summary>
		/// Holds the index of the most recently built indexed view; ViewFactory adds 1 to it, so
		/// starting from 0 the views built in a row get 1, 2, 3.
		/// </summary>
		public static int GetLastIndex()
		{
			return AdViewBase.lastIndex;
		}

		protected static void SetLastIndex(int index)
		{
			AdViewBase.lastIndex = index;
		}

		static AdViewBase()
		{
			// Both tables are static, so every view shares them, and they exist before any
			// constructor runs.
			AdViewBase.views = new Dictionary<int, AdViewBase>();
			AdViewBase.cachedViews = new Dictionary<int, AdViewBase>();
		}

        protected AdViewBase()
        {
        }

        protected AdViewBase(RatioEntry size)
        {
            this.SetAdSize(size);
        }

        /// <summary>
        /// Also registers the view under its index.
        /// </summary>
        protected AdViewBase(RatioEntry size, int index) : this(size)
        {
            // The indexer overwrites any earlier view stored under the same index instead of
            // throwing.
            AdViewBase.views[index] = this;
            AdViewBase.SetLastIndex(index);
        }

        internal static AdViewBase GetView(int index)
        {
            AdViewBase view;
            // An unknown index gives null rather than an exception, so callers must check for
            // null.
            return AdViewBase.views.TryGetValue(index, out view) ? view : null;
        }

        /// <summary>
        /// The view's size in pixels: the ad's size at its scale.
        /// </summary>
        protected int Width
        {
            // A scale below 1 counts as 1: a 320-wide ad is 320 pixels at scale 0 or 1 and 640 at
            // scale 2.
            get { return this.adSize.Value.Width * Math.Max(1, this.adSize.Scale); }
        }

        protected int Height
        {
            // Same scale rule as Width: a 50-high ad at scale 3 gives 150.
            get { return this.adSize.Value.Height * Math.Max(1, this.adSize.Scale); }
        }

        internal string GetTrackingUrl()
        {
            return this.trackingUrl;
        }

        /// <summary>
        /// The native side is set up before the first data it is given.
        /// </summary>
        private void PrepareData()
        {
            // The flag is checked on every call, so OnDataReceived runs again on each OpenUrl or
            // SetAdMarkup while it stays false.
            if (!this._isInitialized)
            {
                this.OnDataReceived();
            }
        }

        protected override void OnPageLoaded()
        {
            this.loaded?.Invoke();
        }

        protected void RaiseInitialized()
        {
            this.initialized?.Invoke();
        }

        protected void RaiseShown()
        {
            this.shown?.Invoke();
        }

        /// <summary>
        /// A tap on the page: the clicked handlers, then the message handlers with the address it
        /// leads to.
        /// </summary>
        protected void RaiseClicked(string destinationUrl)
        {
            // A null destinationUrl is still passed on to the message handlers.
            this.clicked?.Invoke();
            this.messageReceived?.Invoke(destinationUrl);
        }

        /// <summary>
        /// Reports a failure to load.
        /// </summary>
        private void ReportFailure(string message)
        {
            // The error is logged under the runtime type's name, so each subclass logs under its
            // own name, and only then are the failed subscribers called.
            new Logger(GetType().Name).Error(message);
            this.failed?.Invoke();
        }

        public virtual void OpenUrl(string url)
        {
            this.PrepareData();
            this.url = url;
            // A non-empty url takes priority over stored markup; markup is used only when url is
            // null or empty.
            if (!string.IsNullOrEmpty(url))
            {
                this.LogEvent("Show_Call");
                base.SendCommand(LoadUrlCode, url);
                return;
            }
            // On this path url is null or empty, so LoadMarkup and SendCommand receive that value alongside the
            // markup.
            if (!string.IsNullOrEmpty(this.adMarkup))
            {
                base.LoadMarkup(url, this.adMarkup);
                base.SendCommand(MarkupLoadingCode, url);
                return;
            }
            // When neither url nor adMarkup is set, the failed subscribers are called and the
            // message also goes to the Unity console.
            this.ReportFailure(UndefinedDataMessage);
            Debug.Log(UndefinedDataMessage);
            this.LogEvent("Show_Failed");
        }

        /// <summary>
        /// Nothing is released or reset unless a pending action exists. GetPendingAction also
        /// disposes pendingWork and calls SetState(State2) before returning.
        /// </summary>
        public virtual void StopShowing()
        {
            // A null result means no pending work existed, and the tracking url and the state are
            // then left as they were.
            if (this.GetPendingAction() == null)
            {
                return;
            }
            // Each state maps to its own release codes; for example, State1 sends 6 then 4, the
            // same pair that Reset sends first.
            switch (this.GetState())
            {
                // At state -2 the method returns before the tracking url is cleared or Reset is
                // called.
                case -2:
                    return;
                case StateNone:
                    this.Release(9);
                    break;
                case State0:
                    this.Release(3);
                    break;
                case State1:
                    this.Release(6);
                    this.Release(4);
                    break;
                case State2:
                    this.Release(5);
                    this.Release(7);
                    break;
                case State3:
                    this.Release(13);
                    this.Release(11);
                    break;
                case State4:
                    this.Release(8);
                    break;
                case State5:
                    this.Release(10);
                    this.Release(12);
                    break;
                case State6:
                    this.Release(15);
                    this.Release(16);
                    break;
            }
            // A state that matches no case, such as 7, sends no releases but still clears the
            // tracking url and resets.
            this.SetTrackingUrl(null);
            this.Reset();
        }

        public virtual void Close()
        {
            // SetState(State1) runs before the releases, in the same order SetAdMarkup uses.
            base.SetState(State1);
            // The closed subscribers run only after both release commands have been sent.
            this.Release(CloseCode);
            this.Release(RedrawCode);
            this.closed?.Invoke();
        }

        public virtual void Reload()
        {
            this.LogEvent("Reload_Call");
            // The reload command is sent even when pageLoaded is null.
            base.SendCommand(ReloadCode);
            // Without pageLoaded nothing can be notified, so only the failure is logged.
            if (this.pageLoaded == null)
            {
                this.LogEvent("Reload_Failed");
                return;
            }
            // SendEvent is called before pageLoaded.Raise so it acts while pageLoaded is still set.
            base.SendEvent(this, "Reload");
            this.pageLoaded.Raise();
        }

        public virtual void TextureUpdateAvalable()
        {
            // With no texture there is nothing to refresh, so Update is skipped.
            if (this.texture != null)
            {
                this.Update();
            }
        }

        public virtual void Touch(Vector2 point)
        {
            // Show runs before the HideCode release is sent.
            this.Show();
            this.Release(HideCode);
        }

        public virtual void SetAdMarkup(string markup)
        {
            this.PrepareData();
            base.SetState(State1);
            // Both script calls receive the same markup, LoadMarkupCode first; adMarkup, which
            // OpenUrl reads, is not changed here.
            this.CallJs(LoadMarkupCode, markup);
            this.CallJs(RedrawCode, markup);
        }

        /// <summary>
        /// Hide goes through StopShowing (which releases and resets only with pending work), then
        /// releases 2.
        /// </summary>
        public virtual void Hide()
        {
            this.StopShowing();
            this.Release(HideCode);
        }

        public virtual void SetTrackingUrl(string trackingUrl)
        {
            // Passing null clears the value, which StopShowing does during teardown.
            this.trackingUrl = trackingUrl;
        }

        /// <summary>
        /// The order matters. pendingWork is disposed and SetState(State2) applied first. Subtype-specific releases
        /// follow, then self-disposal. Update runs before pageLoaded is cleared, and the OnReset hook runs
        /// last on the cleared state.
        /// </summary>
        public virtual void Reset()
        {
            this.StopPendingWork();
            // This is the same 6 then 4 pair that StopShowing sends for State1.
            this.Release(6);
            this.Release(4);
            // Views of type IIosView release 21; all other views release 9.
            if (this is IIosView)
            {
                this.Release(21);
            }
            else
            {
                this.Release(9);
            }
            IDisposable disposable = this as IDisposable;
            if (disposable != null)
            {
                // Only subclasses that implement IDisposable are disposed, and Update still runs
                // afterwards.
                disposable.Dispose();
            }
            this.Update();
            this.pageLoaded = null;
            this.OnReset();
        }

        /// <summary>
        /// Hook for subclasses, called at the end of Reset once pageLoaded is null.
        /// </summary>
        protected virtual void OnReset()
        {
        }

        protected void StopPendingWork()
        {
            // pendingWork is cleared and the state set to State2 even when nothing was pending, so
            // a second call only repeats SetState(State2).
            IDisposable disposable = this.pendingWork as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            this.pendingWork = null;
            base.SetState(State2);
        }

        private void ResetInternal()
        {
            // Runs the same steps in the same order as Reset, but only from inside this class and
            // without the override point.
            this.StopPendingWork();
            this.Release(6);
            this.Release(4);
            if (this is IIosView)
            {
                this.Release(21);
            }
            else
            {
                this.Release(9);
            }
            IDisposable disposable = this as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            this.Update();
            this.pageLoaded = null;
            this.OnReset();
        }

        private void ClearState()
        {
        }

        private void LogEvent(string eventName = "")
        {
            // Logged at debug level under the runtime type's name.
            new Logger(GetType().Name).Debug(eventName);
        }

        private static void ClearCache()
        {
        }

        /// <summary>
        /// The pending work stopped (its Dispose), or null when there was none.
        /// </summary>
        private Action GetPendingAction()
        {
            IDisposable disposable = this.pendingWork as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            this.pendingWork = null;
            base.SetState(State2);
            // The returned action wraps Dispose of the object already disposed above; StopShowing
            // only tests it against null.
            return disposable != null ? new Action(disposable.Dispose) : null;
        }

        public void Release(int code)
        {
            // Release and CallJs hand their codes straight to SendCommand without checking them.
            base.SendCommand(code);
        }

        public void CallJs(int code, string data)
        {
            base.SendCommand(code, data);
        }

        /// <summary>
        /// Each callback list starts as null; the raise methods and OnPageLoaded invoke them with
        /// ?., so with no subscribers nothing is called.
        /// </summary>
        private Action initialized;

        private Action loaded;

        private Action failed;

        private Action closed;

        private Action clicked;

        private Action shown;

        private Action<string> messageReceived;

        private Action rewarded;

        private Texture texture;

        private RatioEntry adSize;

        protected string url;

        protected string adMarkup;

        private string trackingUrl;

        protected bool isLoading;

        /// <summary>
        /// Filled by the indexed constructor and read by GetView.
        /// </summary>
        private static Dictionary<int, AdViewBase> views;

        private static Dictionary<int, AdViewBase> cachedViews;

        /// <summary>
        /// OpenUrl uses it both for the failure log and for the console message.
        /// </summary>
        private const string UndefinedDataMessage = "Undefined url and adm data for loading";

        private const int State0 = 0;

        private static int lastIndex;

        private const int State2 = 2;

        private const int State3 = 3;

        private const int State7 = 7;

        private const int State4 = 4;

        private const int State6 = 6;

        private const int State5 = 5;

        /// <summary>
        /// The state in which StopShowing sends release 9.
        /// </summary>
        private const int StateNone = -1;

        private const int State1 = 1;
    }
}
