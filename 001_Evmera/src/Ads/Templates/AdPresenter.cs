using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evmera.Bootstrap;
using Evmera.Checks.UnitChecks;
using Evmera.Checks.WebAnalytics;
using Evmera.Communication.Models;
using Evmera.Compute;
using Evmera.Core;
using Evmera.Core2;
using Evmera.Core3;
using Evmera.Native;
using Evmera.Networking;
using UnityEngine;
using Logger = Evmera.Utility.Logger;

namespace Evmera.Ads.Templates
{
    /// <summary>
    /// The SDK's manager of the shown ads on the host object. An image ad is loaded and shown
    /// (faded in when the settings say so) on its unit, a web ad is opened in an ad view whose texture the unit shows. Once shown, an
    /// ad is reported rendered and its unit's view is checked each second: the first time it
    /// comes into view it is reported viewed (impression and stage impression), and the summary
    /// of its view follows after the settings' delay. A UI ad's pixels are read back to know how
    /// much of it is covered. A tap on a web ad's link asks the user,
    /// then opens the link and reports the action.
    /// </summary>
    internal class AdPresenter : AdPresenterBase, IRenderCallbacks
    {
        private const float SampleInterval = 1f;

        private const string RedirectionDialogClassName = "NativeRedirectionDialogBridge";

        private delegate void RedirectionChoice(int confirmed);

        private readonly Dictionary<WebViewAd, ViewPortChecker> checkers = new Dictionary<WebViewAd, ViewPortChecker>();

        private readonly Dictionary<WebViewAd, AdViewBase> views = new Dictionary<WebViewAd, AdViewBase>();

        private readonly SpriteUnitRenderAdapter spriteAdapter = new SpriteUnitRenderAdapter();

        private readonly UIUnitRenderAdapter uiAdapter = new UIUnitRenderAdapter();

        private readonly UnitDataSource uiPixels = new UnitDataSource();

        private readonly SceneTracker scenes = new SceneTracker();

        private readonly Logger logger = new Logger(typeof(AdPresenter).Name);

        private ActionScheduler sampler;

        // Kept referenced while the native dialog may answer through it.
        private RedirectionChoice pendingChoice;

        private void OnEnable()
        {
            ViewPortChecker.AddUnitEnteredListener(OnUnitEntered);
            ViewPortChecker.AddUnitExitedListener(OnUnitExited);
            EvmeraEvents.UnitDeactivated += OnUnitDeactivated;
            sampler = new ActionScheduler(SampleInterval, Sample);
            sampler.Start();
        }

        private void OnDisable()
        {
            ViewPortChecker.RemoveUnitEnteredListener(OnUnitEntered);
            ViewPortChecker.RemoveUnitExitedListener(OnUnitExited);
            EvmeraEvents.UnitDeactivated -= OnUnitDeactivated;
            sampler.Stop();
            uiPixels.ReleaseAll();
            foreach (ViewPortChecker checker in checkers.Values)
            {
                checker.Stop();
            }
        }

        private void Update()
        {
            Render(this);
            if (Input.GetMouseButtonDown(0))
            {
                Tap(Input.mousePosition);
            }
        }

        /// <summary>
        /// A press inside a shown interactive web ad's screen bounds touches its page at the
        /// matching point (the page's y runs down from its top).
        /// </summary>
        private void Tap(Vector2 position)
        {
            Measure();
            foreach (KeyValuePair<WebViewAd, AdViewBase> shown in views)
            {
                Rect rect = shown.Key.ScreenRect;
                Texture page = shown.Value.Thumbnail();
                if (shown.Key.State == UnitState.Showing && shown.Key.Unit.Configuration.Behavior.AllowInteraction && rect.Contains(position) && page != null)
                {
                    shown.Value.Touch(new Vector2((position.x - rect.x) / rect.width * page.width, (rect.y + rect.height - position.y) / rect.height * page.height));
                    return;
                }
            }
        }

        /// <summary>
        /// Shows the creative's first stage with content on the unit.
        /// </summary>
        internal void Show(BaseUnit unit, AdCreative creative)
        {
            AdDescriptor descriptor = creative.Items.FirstOrDefault(item => item.GetActive());
            if (descriptor == null)
            {
                return;
            }
            WebViewAd ad = new AdSessionFactory().Create(unit.Settings.RenderType, new AdSessionData(unit.Id, creative.AdId, scenes.Resolve(unit.name)));
            ad.Unit = unit;
            ad.Creative = creative;
            ad.Descriptor = descriptor;
            Present(ad, unit.Ad);
        }

        internal AdViewBase GetView(WebViewAd ad)
        {
            AdViewBase view;
            return views.TryGetValue(ad, out view) ? view : null;
        }

        public void Present(WebViewAd ad, AdBase previous)
        {
            var shown = previous as WebViewAd;
            if (shown != null)
            {
                OnUnitHidden(shown);
            }
            ad.Unit.Ad = ad;
            ad.State = UnitState.Loading;
            Ads.Add(ad);
            EvmeraEvents.RaiseAdDelivered(ad.Unit);
            if (ad.Descriptor.Kind == AdCreative.AdType.Image)
            {
                LoadImage(ad);
            }
            else
            {
                OpenView(ad);
            }
        }

        /// <summary>
        /// Advances the fades of the presenter's ads.
        /// </summary>
        public void Render(AdPresenterBase presenter)
        {
            foreach (WebViewAd ad in presenter.GetAds())
            {
                if (ad.Unit != null)
                {
                    ad.Unit.ShaderUnit.TextureTransitionUpdate();
                }
            }
        }

        public void OnUnitShown(WebViewAd ad)
        {
            if (ad.Unit == null || ad.State != UnitState.Loading)
            {
                return;
            }
            ad.State = UnitState.Showing;
            ad.MarkLive();
            Report(new AdRenderedRequestModel(ad.AdId));
            var checker = new ViewPortChecker(ad.Unit);
            checkers[ad] = checker;
            checker.Initialize();
            checker.Start();
            checker.CheckViewport();
        }

        /// <summary>
        /// The first time an ad comes into view it is reported viewed; its summary follows.
        /// </summary>
        public void SetUnitVisible(bool visible, WebViewAd ad)
        {
            if (!visible || ad.WasViewed)
            {
                return;
            }
            Sample(ad, true);
            ad.WasViewed = true;
            Report(new ImpressionRequestModel(ad));
            Report(new StageImpressionRequestModel(ad.AdId));
            EvmeraEvents.RaiseUnitViewed(ad.Unit);
            StartCoroutine(SendSummary(ad));
        }

        public void OnUnitHidden(WebViewAd ad)
        {
            ad.State = UnitState.Hidden;
            Ads.Remove(ad);
            ViewPortChecker checker;
            if (checkers.TryGetValue(ad, out checker))
            {
                checker.Stop();
                checkers.Remove(ad);
            }
            AdViewBase view = GetView(ad);
            if (view != null)
            {
                view.Hide();
                view.Close();
                views.Remove(ad);
            }
        }

        private void LoadImage(WebViewAd ad)
        {
            new Transmitter().Get(ad.Descriptor.ResourceUrl, Transmitter.DefaultTimeout, bytes =>
            {
                var texture = new Texture2D(2, 2);
                if (ad.Unit == null || !texture.LoadImage(bytes))
                {
                    Fail(ad, "Ad image can't be read: " + ad.Descriptor.ResourceUrl);
                    return;
                }
                ad.Unit.ShaderUnit.LoadTexture(texture, () => OnUnitShown(ad), IsTransitionEnabled());
            }, (code, detail) => Fail(ad, detail));
        }

        /// <summary>
        /// A web ad: a view of the ad's size shows the page (address or markup); once it is shown
        /// its texture fades in on the unit.
        /// </summary>
        private void OpenView(WebViewAd ad)
        {
            var view = (AdViewBase)new ViewFactory().Create(UnitRatios.GetRatioForUnit(ad.Unit, ad.Descriptor));
            views[ad] = view;
            view.Attach(ad.Unit.GetComponent<Renderer>(), ad.Unit.ShaderUnit.GetMaterial());
            view.AddLoaded(view.Show);
            view.AddShown(() => ad.Unit.ShaderUnit.LoadTexture(view.Thumbnail(), () => OnUnitShown(ad), IsTransitionEnabled()));
            view.AddMessageReceived(url => OnAdClicked(ad, url));
            view.AddFailed(() => Fail(ad, "Ad page can't be loaded"));
            if (ad.Descriptor.Kind == AdCreative.AdType.WebPage)
            {
                view.OpenUrl(ad.Descriptor.ResourceUrl);
            }
            else
            {
                view.SetAdMarkup(ad.Descriptor.Html);
            }
        }

        /// <summary>
        /// A tap on a link of an interactive unit asks the user before the link opens.
        /// </summary>
        private void OnAdClicked(WebViewAd ad, string destinationUrl)
        {
            if (string.IsNullOrEmpty(destinationUrl) || ad.Unit == null || !ad.Unit.Configuration.Behavior.AllowInteraction)
            {
                return;
            }
            Type dialogType = SdkController.FindType<INativeRedirectionDialog>(RedirectionDialogClassName);
            if (dialogType == null)
            {
                return;
            }
            pendingChoice = confirmed =>
            {
                if (confirmed == 0)
                {
                    return;
                }
                Application.OpenURL(destinationUrl);
                Report(new StageActionRequestModel(ad.AdId, destinationUrl, StageActionType.AdInteracted));
            };
            ((INativeRedirectionDialog)Activator.CreateInstance(dialogType)).ShowRedirectionDialog(destinationUrl, SdkController.GetFunctionPointer(pendingChoice));
        }

        /// <summary>
        /// Ads fade in when the server's settings enable the transition.
        /// </summary>
        private static bool IsTransitionEnabled()
        {
            SessionHolder session = SdkBootstrap.GetCurrentSession();
            return session != null && session.GetSessionInfo().Settings.IsTextureTransitionEnabled;
        }

        private void Fail(WebViewAd ad, string detail)
        {
            logger.Error(detail);
            ad.State = UnitState.Invalid;
            Ads.Remove(ad);
        }

        private void OnUnitEntered(BaseUnit unit)
        {
            WebViewAd ad = Ads.FirstOrDefault(candidate => candidate.Unit == unit);
            if (ad != null)
            {
                SetUnitVisible(true, ad);
            }
        }

        /// <summary>
        /// A unit that goes (its scene is left) takes its ad away with it.
        /// </summary>
        private void OnUnitDeactivated(BaseUnit unit)
        {
            if (unit.Ad != null)
            {
                OnUnitHidden(unit.Ad);
            }
        }

        private void OnUnitExited(BaseUnit unit)
        {
            WebViewAd ad = Ads.FirstOrDefault(candidate => candidate.Unit == unit);
            if (ad != null)
            {
                SetUnitVisible(false, ad);
            }
        }

        /// <summary>
        /// Each second: a sample of each shown ad's view.
        /// </summary>
        private void Sample()
        {
            uiPixels.DrawRenderers(Ads.OfType<UnifiedAd>().Where(ad => ad.Unit != null).Select(ad => ad.Unit.Renderer).ToList(), Camera.main);
            uiPixels.RequestContexts(ads =>
            {
                foreach (WebViewAd ad in ads.OfType<WebViewAd>())
                {
                    ad.BlockingOpacity = Mathf.RoundToInt(ad.Fill * 100f);
                }
            });
            foreach (WebViewAd ad in Ads.Where(candidate => candidate.State == UnitState.Showing && candidate.Unit != null).ToList())
            {
                ViewPortChecker checker;
                Sample(ad, checkers.TryGetValue(ad, out checker) && checker.IsInViewport);
            }
        }

        /// <summary>
        /// Measures the shown ads' screen bounds and takes a sample of the ad's view.
        /// </summary>
        private void Sample(WebViewAd ad, bool inView)
        {
            Measure();
            int coverage = inView ? GetCoverage(ad) : 0;
            ad.AddSample(inView, ad.Unit.Renderer.IsRenderActive(), coverage);
            Rect rect = ad.ScreenRect;
            ad.Log.AddRecord(new VisibilityCheckData
            {
                isVisible = inView,
                viewedSize = rect.width * rect.height,
                exposedArea = coverage / 100d,
                qualityFactor = inView ? (100 - ad.BlockingOpacity) / 100d : 0d,
                visibleRect = new VisibleRect { x = (int)rect.x, y = (int)rect.y, width = (int)rect.width, height = (int)rect.height }
            });
        }

        private void Measure()
        {
            if (Camera.main != null)
            {
                spriteAdapter.Run(Ads.ToArray());
            }
            uiAdapter.Run(Ads.ToArray());
        }

        /// <summary>
        /// The share of the screen the ad's bounds cover there, in percent.
        /// </summary>
        private static int GetCoverage(WebViewAd ad)
        {
            Rect rect = ad.ScreenRect;
            float width = Mathf.Min(rect.x + rect.width, Screen.width) - Mathf.Max(rect.x, 0f);
            float height = Mathf.Min(rect.y + rect.height, Screen.height) - Mathf.Max(rect.y, 0f);
            if (width <= 0f || height <= 0f)
            {
                return 0;
            }
            return Mathf.RoundToInt(width * height * 100f / (Screen.width * (float)Screen.height));
        }

        /// <summary>
        /// After the settings' delay the summary of the ad's view is sent and the ad is complete.
        /// </summary>
        private IEnumerator SendSummary(WebViewAd ad)
        {
            SessionHolder session = SdkBootstrap.GetCurrentSession();
            int delay = session != null ? session.GetSessionInfo().Settings.PostImpressionSummaryDelay : 0;
            yield return new WaitForSecondsRealtime(delay);
            if (ad.Unit != null)
            {
                ViewPortChecker checker;
                Sample(ad, checkers.TryGetValue(ad, out checker) && checker.IsInViewport);
            }
            logger.Debug(ad.AdId + " visibility " + ad.Log.Summarize());
            Report(new SummaryRequestModel(new[] { new SummaryData(ad) }));
            if (ad.Unit != null)
            {
                EvmeraEvents.RaiseAdCompleted(ad.Unit);
            }
        }

        private void Report(SignedRequestModel request)
        {
            new Transmitter().Post<DefaultResponseModel>(request, Transmitter.DefaultTimeout, response => { }, (code, detail) => logger.Error(detail));
        }
    }
}
