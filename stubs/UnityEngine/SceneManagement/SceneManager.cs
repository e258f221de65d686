// Stand-in for Unity's SceneManager (the host engine is not rebuilt): scenes are the builders the
// host registered with Engine.AddScene, in build-index order; a load runs at the end of the frame,
// destroys the objects not kept by DontDestroyOnLoad and runs the scene's builder.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        internal const int DontDestroyScene = -1;
        private static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        private static readonly Dictionary<int, (string name, int index)> scenes = new Dictionary<int, (string, int)>();
        private static readonly List<(int index, AsyncOperation operation)> loads = new List<(int, AsyncOperation)>();
        private static int nextHandle;

        internal static int ActiveHandle { get; private set; }

        public static int sceneCountInBuildSettings => buildList.Count;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static event Action<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() => new Scene(ActiveHandle);

        public static void LoadScene(string sceneName) => LoadScene(IndexOf(sceneName));

        /// <summary>
        /// A build index is checked only when ProcessLoads runs LoadNow at the end of the frame,
        /// where a bad one throws, and IndexOf throws at once for an unknown name; Unity logs an
        /// error for both instead of throwing.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => loads.Add((sceneBuildIndex, null));

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(IndexOf(sceneName));

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation();
            loads.Add((sceneBuildIndex, operation));
            return operation;
        }

        internal static string NameOf(int handle) => scenes.TryGetValue(handle, out var scene) ? scene.name : null;

        internal static int BuildIndexOf(int handle) => scenes.TryGetValue(handle, out var scene) ? scene.index : -1;

        internal static void Register(string name, Action build) => buildList.Add((name, build));

        internal static int IndexOf(string name)
        {
            int index = buildList.FindIndex(s => s.name == name);
            if (index < 0)
            {
                throw new ArgumentException($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
            }
            return index;
        }

        // Called at the end of each frame: plain loads run now; an async load reports 0.9 first
        // and runs once its allowSceneActivation is set.
        internal static void ProcessLoads()
        {
            foreach (var load in loads.ToList())
            {
                if (load.operation == null)
                {
                    loads.Remove(load);
                    LoadNow(load.index);
                }
                else if (load.operation.progress < 0.9f)
                {
                    load.operation.progress = 0.9f;
                }
                else if (load.operation.allowSceneActivation)
                {
                    loads.Remove(load);
                    load.operation.activate = () => LoadNow(load.index);
                    load.operation.Complete();
                }
            }
        }

        internal static void LoadNow(int index)
        {
            if (index < 0 || index >= buildList.Count)
            {
                throw new ArgumentException($"Scene with build index {index} couldn't be loaded because it has not been added to the build settings.");
            }
            foreach (GameObject root in Engine.Objects.Where(go => go.transform.parent == null && go.sceneHandle != DontDestroyScene).ToList())
            {
                Engine.DestroyNow(root);
            }
            Scene previous = GetActiveScene();
            ActiveHandle = ++nextHandle;
            scenes[ActiveHandle] = (buildList[index].name, index);
            Time.levelLoadTime = Time.scaledTime;
            Engine.Build(() =>
            {
                buildList[index].build?.Invoke();
                return 0;
            });
            activeSceneChanged?.Invoke(previous, GetActiveScene());
            // Every load here is single, so Additive never reaches this event; Unity's overloads
            // that take a LoadSceneMode can also load a scene additively and pass that mode.
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            buildList.Clear();
            scenes.Clear();
            loads.Clear();
            sceneLoaded = null;
            activeSceneChanged = null;
            ActiveHandle = ++nextHandle;
            scenes[ActiveHandle] = (string.Empty, -1);
        }
    }

    public struct Scene : IEquatable<Scene>
    {
        private readonly int handle;

        internal Scene(int handle)
        {
            this.handle = handle;
        }

        public string name => handle == SceneManager.DontDestroyScene ? "DontDestroyOnLoad" : SceneManager.NameOf(handle);

        public int buildIndex => SceneManager.BuildIndexOf(handle);

        public bool isLoaded => handle == SceneManager.ActiveHandle || handle == SceneManager.DontDestroyScene;

        public bool IsValid() => handle != 0;

        /// <summary>
        /// A scene that is not loaded gives an empty array here, where Unity throws an
        /// ArgumentException.
        /// </summary>
        public GameObject[] GetRootGameObjects()
        {
            int own = handle;
            return Engine.Objects.Where(go => go.transform.parent == null && go.sceneHandle == own).ToArray();
        }

        public bool Equals(Scene other) => handle == other.handle;

        public override bool Equals(object obj) => obj is Scene other && Equals(other);

        public override int GetHashCode() => handle;

        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;

        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
    }
}
