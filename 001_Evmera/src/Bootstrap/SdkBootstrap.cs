using System;
using System.Runtime.InteropServices;
using Evmera.Ads;
using Evmera.Ads.Templates;
using Evmera.Core2;
using Evmera.Utility;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Evmera.Bootstrap
{
    internal class SdkBootstrap : SharedInstanceBase<SdkBootstrap>
    {
        /// <summary>
        /// Strategy for how a session is driven; the bootstrap picks one concrete handler and calls
        /// Process on it.
        /// </summary>
        private abstract class SessionHandlerBase
        {
            public abstract void Process();
        }

        private class SessionFactoryHandler : SessionHandlerBase
        {
            /// <summary>
            /// Static, so one factory is shared by every handler instance and by the subclasses
            /// that can see it; setting it for one session changes it for all.
            /// </summary>
            protected static IFactory<UnityEngine.GameObject> SessionFactory;

            private SessionHolder sessionHolder;

            public SessionFactoryHandler([NotNull] SessionHolder c)
            {
            }

            /// <summary>
            /// Processing a factory-backed session means starting it; the stop hook is left for
            /// subclasses to call.
            /// </summary>
            public override void Process()
            {
                OnSessionStart();
            }

            protected virtual void OnSessionStart()
            {
            }

            protected virtual void OnSessionStop()
            {
            }
        }

        private class DefaultSessionHandler : SessionHandlerBase
        {
            private SessionHolder sessionHolder;

            public DefaultSessionHandler([NotNull] SessionHolder c)
            {
                this.sessionHolder = c;
            }

            public override void Process()
            {
            }

            protected void OnSessionPause()
            {
            }

            protected void OnSessionResume()
            {
            }
        }

        /// <summary>
        /// Handler whose Process does nothing, for setups where no session should run.
        /// </summary>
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
        /// Composite format string; the {0} placeholder must receive the running Unity version
        /// through string.Format or the message prints the raw braces.
        /// </summary>
        [NotNull]
        private const string UnsupportedUnityVersionMessage = "Due to incorrect behavior of some Unity {0} modules Evmera plugin may cause runtime issues.\n" + "Please use supported Unity versions: 2018.4.0f1+";

        /// <summary>
        /// Takes two format arguments: {0} is the kit version and {1} the API version, in that
        /// order.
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
        /// Static state outlives any single instance, so these flags and the current session
        /// persist across scene loads until explicitly reset.
        /// </summary>
        private static bool isStarted;

        [CanBeNull]
        private static SessionHolder currentSession;

        /// <summary>
        /// Marked not-null so raise sites can invoke without a null check; keep each field assigned
        /// to a delegate.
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

        private static bool sdkReady;

        private static bool paused;

        /// <summary>
        /// Listeners are held in static events, so a subscriber stays referenced until it is
        /// removed; pair every add with a remove.
        /// </summary>
        internal static void AddSdkInitializedListener(Action c)
        {
        }

        internal static void RemoveSdkInitializedListener(Action c)
        {
        }

        internal static void AddSessionStartedListener(Action c)
        {
        }

        internal static void RemoveSessionStartedListener(Action c)
        {
        }

        internal static void AddSessionFailedListener(Action c)
        {
        }

        internal static void RemoveSessionFailedListener(Action c)
        {
        }

        internal static void AddSessionDestroyedListener(Action c)
        {
        }

        internal static void RemoveSessionDestroyedListener(Action c)
        {
        }

        internal static void AddSessionRestartedListener(Action c)
        {
        }

        internal static void RemoveSessionRestartedListener(Action c)
        {
        }

        static SdkBootstrap()
        {
        }

        internal static void ConfigureSdk()
        {
        }

        internal static void InitializeWithUserData(UserData c, [Optional] EvmeraLocalFeatures d)
        {
        }

        internal static void InitializeWithApiKey(string c, EvmeraSettings.Mode d, bool e, UserData f, [Optional] EvmeraLocalFeatures g)
        {
        }

        internal static void StopSession()
        {
        }

        internal static void RestartSession()
        {
        }

        /// <summary>
        /// Unity calls this once per play session with no instance needed; with no load type given
        /// it runs after the first scene has loaded, so startup code here cannot rely on running
        /// before scene objects wake.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        private static void OnRuntimeLoad()
        {
        }

        /// <summary>
        /// The parameter order matches SceneManager.activeSceneChanged: the scene being left comes
        /// first and the newly active one second.
        /// </summary>
        private static void OnActiveSceneChanged(Scene c, Scene d)
        {
        }

        private static void Start()
        {
        }

        private static void InitializeComponents()
        {
        }

        private static void CollectSessionState()
        {
        }

        private static void ResetState()
        {
        }

        private static void CleanStart()
        {
        }

        /// <summary>
        /// As written this returns false for every key, including null and empty.
        /// </summary>
        private static bool IsApiKeyValid(string c)
        {
            return false;
        }

        /// <summary>
        /// As written this reports every platform as unsupported.
        /// </summary>
        private static bool IsPlatformSupported()
        {
            return false;
        }

        private static void OnApplicationQuit()
        {
        }

        /// <summary>
        /// Returns the default, null, for a GameObject, so callers must handle a missing host.
        /// </summary>
        [CanBeNull]
        public static GameObject GetHostObject()
        {
            return default(GameObject);
        }

        public static void SetHostObject([NotNull] GameObject c)
        {
        }

        [CanBeNull]
        public static SessionHolder GetCurrentSession()
        {
            return null;
        }

        [CanBeNull]
        public static AdController GetAdService()
        {
            return null;
        }

        private static void SetAdService(AdController c)
        {
        }

        [CanBeNull]
        public static AdPresenter GetSdkManager()
        {
            return null;
        }

        private static void SetSdkManager(AdPresenter c)
        {
        }

        [CanBeNull]
        public static MonoBehaviorEventsManager GetEventsRelay()
        {
            return null;
        }

        private static void SetEventsRelay(MonoBehaviorEventsManager c)
        {
        }

        [CanBeNull]
        public static CommandBufferInjector GetSessionControl()
        {
            return null;
        }

        private static void SetSessionControl(CommandBufferInjector c)
        {
        }

        /// <summary>
        /// Reads as not ready in every case in the shown code.
        /// </summary>
        public static bool IsSdkReady()
        {
            return false;
        }

        private static void SetSdkReady(bool c)
        {
        }

        /// <summary>
        /// Reads as not paused in every case in the shown code.
        /// </summary>
        public static bool IsPaused()
        {
            return false;
        }

        private static void SetPaused(bool value)
        {
        }
    }
}
