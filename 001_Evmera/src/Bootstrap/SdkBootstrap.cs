/*
 * Runs the SDK's lifecycle. It checks the runtime, the platform, the user data and the key, then
 * builds a persistent host object that carries the ad, presenter, events-relay and command-buffer
 * components, and logs a session in. Session state lives in static flags, the current
 * SessionHolder and five listener events, while the host object and its components sit on the
 * Shared instance behind static getters. A start passes the checks in InitializeWithUserData,
 * clears any previous host with CleanStart, raises the initialized event, and then hands a new
 * holder to a handler that creates the host and logs in. A restart logs a fresh holder in on the
 * existing host, a stop tears everything down, and login replies are matched against the current
 * holder so that stale ones are dropped.
 */
using System;
using System.Runtime.InteropServices;
using Evmera.Ads;
using Evmera.Ads.Templates;
using Evmera.Core2;
using Evmera.Utility;
using Evmera.Utility.Misc;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;

namespace Evmera.Bootstrap
{
    /// <summary>
    /// Public static members read and write the instance fields through Shared, while all session
    /// flags, the current holder and the events are static fields.
    /// </summary>
    internal class SdkBootstrap : SharedInstanceBase<SdkBootstrap>
    {
        /// <summary>
        /// Decides what a session start does with a SessionHolder: Start uses the factory-backed
        /// subclass and RestartSession uses the default one.
        /// </summary>
        private abstract class SessionHandlerBase
        {
            public abstract void Process();
        }

        private class SessionFactoryHandler : SessionHandlerBase
        {
            /// <summary>
            /// Static, so every handler shares one factory; the constructor creates it only when
            /// none has been set yet.
            /// </summary>
            protected static IFactory<UnityEngine.GameObject> SessionFactory;

            private SessionHolder sessionHolder;

            public SessionFactoryHandler([NotNull] SessionHolder sessionHolder)
            {
                this.sessionHolder = sessionHolder;
                SessionFactory = SessionFactory ?? new GameObjectFactory();
            }

            /// <summary>
            /// Processing a factory-backed session means starting it on a new host object.
            /// </summary>
            public override void Process()
            {
                OnSessionStart();
            }

            /// <summary>
            /// Order matters: the host must be set before InitializeComponents reads it back
            /// through GetHostObject, and the components are added before Login is called.
            /// </summary>
            protected virtual void OnSessionStart()
            {
                SetHostObject(SessionFactory.Create());
                InitializeComponents();
                Login(sessionHolder);
            }

            protected virtual void OnSessionStop()
            {
            }
        }

        /// <summary>
        /// Logs the holder in without creating a host, so it relies on the host and components left
        /// by an earlier start.
        /// </summary>
        private class DefaultSessionHandler : SessionHandlerBase
        {
            private SessionHolder sessionHolder;

            public DefaultSessionHandler([NotNull] SessionHolder sessionHolder)
            {
                this.sessionHolder = sessionHolder;
            }

            public override void Process()
            {
                Login(sessionHolder);
            }

            protected void OnSessionPause()
            {
            }

            protected void OnSessionResume()
            {
            }
        }

        private class StubSessionHandler : SessionHandlerBase
        {
            public override void Process()
            {
            }

            public StubSessionHandler()
            {
            }
        }

        /// <summary>
        /// {0} receives Application.unityVersion; ConfigureSdk logs this as a warning, not an
        /// error.
        /// </summary>
        [NotNull]
        private const string UnsupportedUnityVersionMessage = "Due to incorrect behavior of some Unity {0} modules Evmera plugin may cause runtime issues.\n" + "Please use supported Unity versions: 2018.4.0f1+";

        /// <summary>
        /// {0} and {1} take the settings' version and API version.
        /// </summary>
        [NotNull]
        private const string InitializingMessage = "Initializing MelleRex version {0} with API version {1}";

        [NotNull]
        private const string VulkanUnsupportedMessage = "Current Unity build with Vulkan target is not supported by MelleRex, " +
                                  "MelleRex is disabled. Please use supported Unity versions: 2019.1.0f1+";

        [NotNull]
        private const string ComputeShadersUnsupportedMessage = "Compute shaders is not supported on current device";

        [NotNull]
        private const string InvalidApiKeyMessage = "No API key entered or key is invalid";

        [NotNull]
        private const string SessionStartedMessage = "Evmera session started";

        [NotNull]
        private const string SandboxSessionStartedMessage = "Evmera sandbox session started";

        [NotNull]
        private const string SessionFailedMessage = "Evmera session failed to activate";

        [NotNull]
        private const string SessionRestartedMessage = "Evmera session restarted";

        [NotNull]
        private const string SessionDestroyedMessage = "Evmera session destroyed";

        [NotNull]
        private const string SessionAlreadyActiveMessage = "Evmera session already active with current set up";

        [NotNull]
        private const string SessionAlreadyTerminatedMessage = "Evmera session already terminated";

        [NotNull]
        private const string SdkInitializedMessage = "MelleRex initialized";

        [NotNull]
        private const string SdkInitFailedMessage = "MelleRex failed to initialize";

        [NotNull]
        private const string Net35UnsupportedMessage = "MelleRex doesn't support .Net 3.5. Please use other scripting runtime.";

        [NotNull]
        private const string InvalidUserDataMessage = "Provided UserData is invalid";

        /// <summary>
        /// The host object and its four component fields are cleared together by CleanStart.
        /// </summary>
        [NotNull]
        private GameObject hostObject;

        [CanBeNull]
        private AdController adController;

        [CanBeNull]
        private AdPresenter adPresenter;

        [CanBeNull]
        private MonoBehaviorEventsManager eventsManager;

        [CanBeNull]
        private CommandBufferInjector commandBufferInjector;

        /// <summary>
        /// Start sets this to true before login is attempted, so it stays true even if the login
        /// fails; only ResetState clears it. It guards Start, StopSession, RestartSession and the
        /// scene-change handler.
        /// </summary>
        private static bool isStarted;

        /// <summary>
        /// Whether a login reply is acted on depends on this holder's identity; it is replaced on
        /// start and restart and is null after a stop.
        /// </summary>
        [CanBeNull]
        private static SessionHolder currentSession;

        /// <summary>
        /// None of the five events is ever null: the static constructor seeds each with an empty
        /// delegate, and the add and remove methods only combine listeners, so raising an event
        /// needs no null check.
        /// </summary>
        [NotNull]
        private static Action sdkInitialized;

        [NotNull]
        private static Action sessionStarted;

        [NotNull]
        private static Action sessionFailed;

        [NotNull]
        private static Action sessionDestroyed;

        [NotNull]
        private static Action sessionRestarted;

        /// <summary>
        /// True from Start until ResetState; it does not wait for the login reply.
        /// </summary>
        private static bool sdkReady;

        /// <summary>
        /// Set by the events relay's ApplicationPaused reports and reset to false with the rest of
        /// the state.
        /// </summary>
        private static bool paused;

        /// <summary>
        /// Listeners survive across sessions, because CleanStart and ResetState never clear these
        /// events.
        /// </summary>
        internal static void AddSdkInitializedListener(Action listener)
        {
            sdkInitialized += listener;
        }

        internal static void RemoveSdkInitializedListener(Action listener)
        {
            sdkInitialized -= listener;
        }

        internal static void AddSessionStartedListener(Action listener)
        {
            sessionStarted += listener;
        }

        internal static void RemoveSessionStartedListener(Action listener)
        {
            sessionStarted -= listener;
        }

        internal static void AddSessionFailedListener(Action listener)
        {
            sessionFailed += listener;
        }

        internal static void RemoveSessionFailedListener(Action listener)
        {
            sessionFailed -= listener;
        }

        internal static void AddSessionDestroyedListener(Action listener)
        {
            sessionDestroyed += listener;
        }

        internal static void RemoveSessionDestroyedListener(Action listener)
        {
            sessionDestroyed -= listener;
        }

        internal static void AddSessionRestartedListener(Action listener)
        {
            sessionRestarted += listener;
        }

        internal static void RemoveSessionRestartedListener(Action listener)
        {
            sessionRestarted -= listener;
        }

        static SdkBootstrap()
        {
            sdkInitialized = delegate { };
            sessionStarted = delegate { };
            sessionFailed = delegate { };
            sessionDestroyed = delegate { };
            sessionRestarted = delegate { };
        }

        /// <summary>
        /// Announces the SDK and warns when the Unity version is older than the supported ones.
        /// </summary>
        internal static void ConfigureSdk()
        {
            // Runs on every initialization attempt, even one that is later refused. Example: a
            // unityVersion of 2018.3.14f1 parses to 2018.3, which is below 2018.4, so the warning
            // is logged; an unparsable string gives 0.0 and also warns.
            Debug.Log(string.Format(InitializingMessage, EvmeraSettings.VERSION, EvmeraSettings.API_VERSION));
            if (GetUnityVersion() < new Version(2018, 4))
            {
                Debug.LogWarning(string.Format(UnsupportedUnityVersionMessage, Application.unityVersion));
            }
        }

        /// <summary>
        /// Starts the SDK with the key kept in the settings: the platform, the user data and the
        /// key are checked first, and a failed check is refused with its message.
        /// </summary>
        internal static void InitializeWithUserData(UserData userData, EvmeraLocalFeatures features = null)
        {
            ConfigureSdk();
            // The checks run in this order and stop at the first failure; this method writes the
            // user data and local settings only after all three pass.
            if (!IsPlatformSupported())
            {
                Refuse(SdkInitFailedMessage);
                return;
            }
            if (!UserData.IsValid(userData))
            {
                Refuse(InvalidUserDataMessage);
                return;
            }
            if (!IsApiKeyValid(EvmeraSettings.APIKey))
            {
                Refuse(InvalidApiKeyMessage);
                return;
            }
            EvmeraSettings.UserData = userData;
            EvmeraSettings.SetLocalSettings(features);
            // A second call while a session is active only logs inside Start; it raises no
            // failure.
            Start();
        }

        internal static void InitializeWithApiKey(string c, EvmeraSettings.Mode d, bool e, UserData f, [Optional] EvmeraLocalFeatures g)
        {
            // The settings are updated first because the key check in InitializeWithUserData reads
            // EvmeraSettings.APIKey rather than c.
            EvmeraSettings.UpdateSettings(c, d, e, f);
            InitializeWithUserData(f, g);
        }

        internal static void StopSession()
        {
            // A stop with no active session only logs, and sessionDestroyed is not raised.
            if (!isStarted)
            {
                Debug.Log(SessionAlreadyTerminatedMessage);
                return;
            }
            CleanStart();
            // This is raised after CleanStart, so destroyed listeners already see isStarted as
            // false and null host and component getters.
            sessionDestroyed();
            Debug.Log(SessionDestroyedMessage);
        }

        /// <summary>
        /// Logs in again on the same host object, with the settings' current user data.
        /// </summary>
        internal static void RestartSession()
        {
            if (!isStarted)
            {
                Debug.Log(SessionAlreadyTerminatedMessage);
                return;
            }
            // The old holder is reset and replaced, so its late login reply fails the identity
            // check. The host object, the components, isStarted and sdkReady are kept, and
            // sdkInitialized is not raised again.
            currentSession.Reset();
            // The beacon stays off until OnSessionStarted accepts the new holder's reply.
            LifetimeBeacon.Instance.SetActive(false);
            CollectSessionState();
            currentSession = new SessionHolder();
            new DefaultSessionHandler(currentSession).Process();
            sessionRestarted();
            Debug.Log(SessionRestartedMessage);
        }

        [RuntimeInitializeOnLoadMethod]
        private static void OnRuntimeLoad()
        {
            // Removing the handler before adding it keeps a single subscription if this load hook
            // runs more than once.
            SceneManager.activeSceneChanged -= OnActiveSceneChanged;
            SceneManager.activeSceneChanged += OnActiveSceneChanged;
        }

        private static void OnActiveSceneChanged(Scene previousScene, Scene activeScene)
        {
            // A new scene can bring a new main camera, so the settings' camera is refreshed, but
            // only while a session is started.
            if (isStarted)
            {
                EvmeraSettings.SetMainCamera(Camera.main);
            }
        }

        /// <summary>
        /// Starts the session behind the checks: a host object with the SDK's components, then
        /// the login.
        /// </summary>
        private static void Start()
        {
            // A repeated start only logs and does not raise sessionFailed.
            if (isStarted)
            {
                Debug.Log(SessionAlreadyActiveMessage);
                return;
            }
            // Clears any host and components left on the shared instance before the flag is set;
            // Unity defers the Destroy call, but the reference is dropped at once.
            CleanStart();
            isStarted = true;
            CollectSessionState();
            currentSession = new SessionHolder();
            SetSdkReady(true);
            // This is raised before the host exists, so listeners that call the component getters
            // at this point still get null.
            sdkInitialized();
            Debug.Log(SdkInitializedMessage);
            new SessionFactoryHandler(currentSession).Process();
        }

        private static void InitializeComponents()
        {
            GameObject host = GetHostObject();
            // Keeps the host and its components alive across scene loads; only CleanStart destroys
            // the host.
            UnityEngine.Object.DontDestroyOnLoad(host);
            SetAdService(host.AddComponent<AdController>());
            SetAdPresenter(host.AddComponent<AdPresenter>());
            SetEventsRelay(host.AddComponent<MonoBehaviorEventsManager>());
            SetCommandBufferInjector(host.AddComponent<CommandBufferInjector>());
            // The relay's pause reports feed the paused flag, and quitting the application runs
            // StopSession through OnApplicationQuit.
            GetEventsRelay().ApplicationPaused += SetPaused;
            host.GetComponent<QuitHandler>().Quitting += OnApplicationQuit;
            // Sets the camera for the current scene; later scenes are handled by
            // OnActiveSceneChanged.
            EvmeraSettings.SetMainCamera(Camera.main);
        }

        /// <summary>
        /// Gathers what the login reports: the device's description and the user's consent data.
        /// </summary>
        internal static void CollectSessionState()
        {
            // Application settings are refreshed on every start and restart. Consent data is
            // requested only when the platform object implements the Android native utilities and
            // user data has already been set.
            ApplicationSettings.Instance.UpdateApplicationSettings();
            if (SdkController.Platform is IAndroidNativeUtils android && EvmeraSettings.UserData != null)
            {
                EvmeraSettings.UserData.UpdateIABData(android.RequestIABData());
            }
        }

        private static void ResetState()
        {
            isStarted = false;
            SetSdkReady(false);
            SetPaused(false);
            LifetimeBeacon.Instance.SetActive(false);
            // Null-checked because a first start reaches this point with no session yet. Dropping
            // the reference makes any pending login reply for the old holder fail the identity
            // check.
            if (currentSession != null)
            {
                currentSession.Reset();
            }
            currentSession = null;
        }

        /// <summary>
        /// Removes the host object with its components and resets the state.
        /// </summary>
        private static void CleanStart()
        {
            // Unity's overloaded null check also treats an already destroyed host as null, so
            // Destroy is skipped for it.
            if (Shared.hostObject != null)
            {
                UnityEngine.Object.Destroy(Shared.hostObject);
            }
            Shared.hostObject = null;
            SetAdService(null);
            SetAdPresenter(null);
            SetEventsRelay(null);
            SetCommandBufferInjector(null);
            ResetState();
        }

        /// <summary>
        /// A key counts only when it is the settings' key and the settings find it valid.
        /// </summary>
        private static bool IsApiKeyValid(string c)
        {
            // A null or empty key fails before the settings are consulted.
            return !string.IsNullOrEmpty(c) && c == EvmeraSettings.APIKey && EvmeraSettings.IsAPIKeyValid;
        }

        /// <summary>
        /// Mobile and desktop players (and the editor) with a .NET 4 runtime; Vulkan only from
        /// Unity 2019.1. Missing compute shaders are reported but do not stop the SDK.
        /// </summary>
        private static bool IsPlatformSupported()
        {
            // A runtime major version below 4 fails at once with an error log.
            if (Environment.Version.Major < 4)
            {
                Debug.LogError(Net35UnsupportedMessage);
                return false;
            }
            // Example: Vulkan on Unity 2018.4 compares 2018.4 with 2019.1 and fails, while Vulkan
            // on Unity 2019.1 passes this check.
            if (SystemInfo.graphicsDeviceType == GraphicsDeviceType.Vulkan && GetUnityVersion() < new Version(2019, 1))
            {
                Debug.LogError(VulkanUnsupportedMessage);
                return false;
            }
            if (!SystemInfo.supportsComputeShaders)
            {
                Debug.LogWarning(ComputeShadersUnsupportedMessage);
            }
            RuntimePlatform platform = Application.platform;
            // Outside the editor, only Android, iOS and macOS players pass; other players, such as
            // Windows, return false.
            return Application.isEditor || platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.OSXPlayer;
        }

        private static Version GetUnityVersion()
        {
            string[] parts = Application.unityVersion.Split('.');
            int major;
            int minor;
            // Only the major and minor numbers count, so "2019.4.12f1" gives 2019.4. Fewer than
            // two parts, or non-numeric parts, give 0.0, which is below every version compared
            // against here.
            return parts.Length > 1 && int.TryParse(parts[0], out major) && int.TryParse(parts[1], out minor) ? new Version(major, minor) : new Version(0, 0);
        }

        private static void Refuse(string message)
        {
            // A refusal leaves any running session untouched, and listeners see the same
            // sessionFailed event as they do for a failed login.
            Debug.LogError(message);
            sessionFailed();
        }

        private static void Login(SessionHolder holder)
        {
            // Both callbacks capture this holder, so each reply can be matched against
            // currentSession when it arrives.
            holder.Login(() => OnSessionStarted(holder), () => OnSessionFailed(holder));
        }

        /// <summary>
        /// A reply for a session that has since ended or been replaced is ignored.
        /// </summary>
        private static void OnSessionStarted(SessionHolder holder)
        {
            if (holder != currentSession)
            {
                return;
            }
            // Only an accepted reply turns the beacon on; ResetState and RestartSession turn it
            // off.
            LifetimeBeacon.Instance.SetActive(true);
            Debug.Log(EvmeraSettings.SandboxMode ? SandboxSessionStartedMessage : SessionStartedMessage);
            sessionStarted();
        }

        private static void OnSessionFailed(SessionHolder holder)
        {
            // The same stale-reply filter as in OnSessionStarted applies. The session is not torn
            // down on failure, so isStarted stays true.
            if (holder != currentSession)
            {
                return;
            }
            Debug.LogError(SessionFailedMessage);
            sessionFailed();
        }

        private static void OnApplicationQuit()
        {
            // Quitting goes through the normal stop path, so destroyed listeners are raised on
            // exit if a session was started.
            StopSession();
        }

        /// <summary>
        /// Null until a session has made the host object, so callers must handle a missing host.
        /// </summary>
        [CanBeNull]
        public static GameObject GetHostObject()
        {
            return Shared.hostObject;
        }

        /// <summary>
        /// The factory handler calls this before InitializeComponents reads the host back; no null
        /// check is made here.
        /// </summary>
        public static void SetHostObject([NotNull] GameObject hostObject)
        {
            Shared.hostObject = hostObject;
        }

        [CanBeNull]
        public static SessionHolder GetCurrentSession()
        {
            // Null before the first start and after a stop.
            return currentSession;
        }

        [CanBeNull]
        public static AdController GetAdService()
        {
            // Null while no session is started, and from the beginning of Start until the factory
            // handler has added the components; the other component getters behave the same way.
            return Shared.adController;
        }

        private static void SetAdService(AdController adController)
        {
            Shared.adController = adController;
        }

        [CanBeNull]
        public static AdPresenter GetAdPresenter()
        {
            return Shared.adPresenter;
        }

        private static void SetAdPresenter(AdPresenter adPresenter)
        {
            Shared.adPresenter = adPresenter;
        }

        [CanBeNull]
        public static MonoBehaviorEventsManager GetEventsRelay()
        {
            return Shared.eventsManager;
        }

        private static void SetEventsRelay(MonoBehaviorEventsManager eventsManager)
        {
            Shared.eventsManager = eventsManager;
        }

        [CanBeNull]
        public static CommandBufferInjector GetCommandBufferInjector()
        {
            return Shared.commandBufferInjector;
        }

        private static void SetCommandBufferInjector(CommandBufferInjector commandBufferInjector)
        {
            Shared.commandBufferInjector = commandBufferInjector;
        }

        public static bool IsSdkReady()
        {
            return sdkReady;
        }

        private static void SetSdkReady(bool ready)
        {
            sdkReady = ready;
        }

        public static bool IsPaused()
        {
            return paused;
        }

        private static void SetPaused(bool value)
        {
            paused = value;
        }
    }
}
