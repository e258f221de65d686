// The stand-in engine's own player loop (not a Unity name): the host drives it with Step/Run,
// loads scenes that it registered with AddScene, and dispatches input and contacts. It sends
// the messages Unity sends (Awake, OnEnable, Start, Update, ...), resumes coroutines, fires
// Invoke calls, advances tweens and destroys objects at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Component> pendingAwake = new List<Component>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly List<(Object target, float time)> destroyQueue = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly List<(Collider2D a, Collider2D b)> touching = new List<(Collider2D, Collider2D)>();
        private static int building;

        /// <summary>What Debug.Log* printed, with its level, for tests to read.</summary>
        public static readonly List<(LogType type, string message)> Logs = new List<(LogType, string)>();

        /// <summary>The URLs that Application.OpenURL was given.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>Registers a scene: its build index is the order of registration, and loading it
        /// runs build, which creates the scene's objects and sets their fields.</summary>
        public static void AddScene(string name, Action build) => SceneManager.Register(name, build);

        /// <summary>Runs every [RuntimeInitializeOnLoadMethod] and loads the first scene.</summary>
        public static void Start(string firstScene)
        {
            List<(MethodInfo method, RuntimeInitializeLoadType type)> initializers = FindInitializers();
            foreach (var init in initializers.Where(i => i.type != RuntimeInitializeLoadType.AfterSceneLoad))
            {
                Call(init.method);
            }
            SceneManager.LoadNow(SceneManager.IndexOf(firstScene));
            foreach (var init in initializers.Where(i => i.type == RuntimeInitializeLoadType.AfterSceneLoad))
            {
                Call(init.method);
            }
        }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Step(float dt = 1f / 60f)
        {
            Time.frameCount++;
            Time.frameDelta = dt;
            Time.scaledTime += dt * Time.timeScale;
            Time.unscaledTime += dt;
            RunStarts();
            // Every fixed step the frame owes runs here, however long dt is, so Step(1f) with a
            // fixedDeltaTime of 0.02 runs 50 of them; Unity caps a frame's catch-up at
            // Time.maximumDeltaTime. The 1E-05 slack keeps float drift from dropping a step that
            // falls due exactly at the frame's end.
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.scaledTime + 1E-05f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Broadcast("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                SendStays();
                ResumeCoroutines(c => c.waitingFor is WaitForFixedUpdate);
                Time.inFixedStep = false;
            }
            RunStarts();
            Broadcast("Update");
            RunInvocations();
            ResumeCoroutines(c => !(c.waitingFor is WaitForFixedUpdate || c.waitingFor is WaitForEndOfFrame) && c.yieldedFrame < Time.frameCount && Ready(c));
            Broadcast("LateUpdate");
            DG.Tweening.DOTween.Update(dt * Time.timeScale, dt);
            ResumeCoroutines(c => c.waitingFor is WaitForEndOfFrame);
            foreach (var entry in destroyQueue.Where(d => d.time <= Time.scaledTime).ToList())
            {
                destroyQueue.Remove(entry);
                DestroyNow(entry.target);
            }
            SceneManager.ProcessLoads();
            Input.EndFrame();
        }

        /// <summary>Steps frames of 1/60 s for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 60f - 1E-03f);
            for (int i = 0; i < frames; i++)
            {
                Step(1f / 60f);
            }
        }

        /// <summary>Clears objects, scenes, PlayerPrefs, input, time, tweens and logs.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            Objects.Clear();
            pendingAwake.Clear();
            coroutines.Clear();
            invocations.Clear();
            destroyQueue.Clear();
            touching.Clear();
            building = 0;
            SceneManager.Reset();
            PlayerPrefs.DeleteAll();
            Input.Reset();
            Time.Reset();
            DG.Tweening.DOTween.KillAll();
            Logs.Clear();
            OpenedUrls.Clear();
            Resources.Clear();
            Physics2D.gravity = new Vector2(0f, -9.81f);
            AudioListener.volume = 1f;
            ResetServices();
        }

        // The service stand-ins' switches and records start anew with each run.
        private static void ResetServices()
        {
            GoogleMobileAds.Api.MobileAds.NoFill = false;
            GoogleMobileAds.Api.BannerView.Showing.Clear();
            UnityEngine.Purchasing.UnityPurchasing.nextPurchaseApproved = false;
            UnityEngine.Purchasing.UnityPurchasing.prices.Clear();
            Firebase.Analytics.FirebaseAnalytics.Logged.Clear();
            AppsFlyerSDK.AppsFlyer.Sent.Clear();
            AppsFlyerAdRevenue.Logged.Clear();
            com.adjust.sdk.Adjust.Tracked.Clear();
            Unity.Notifications.Android.AndroidNotificationCenter.Channels.Clear();
            Unity.Notifications.Android.AndroidNotificationCenter.Scheduled.Clear();
            MoreMountains.NiceVibrations.MMVibrationManager.Played.Clear();
            TapticPlugin.TapticManager.Successes = 0;
            AndroidJavaObject.ResetDevice();
        }

        public static void Press(KeyCode key) => Input.Press(key);

        /// <summary>The mouse (or a finger) goes to the screen point and presses there.</summary>
        public static void Press(KeyCode key, Vector3 at)
        {
            Input.mousePosition = at;
            Input.Press(key);
        }

        public static void Release(KeyCode key) => Input.Release(key);

        public static void SetAxis(string name, float value) => Input.SetAxis(name, value);

        /// <summary>The app goes to the background (true) or comes back (false): OnApplicationPause
        /// to every active behaviour.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                if (behaviour.isActiveAndEnabled)
                {
                    Message(behaviour, "OnApplicationPause", paused);
                }
            }
        }

        /// <summary>Two colliders start touching: trigger or collision enter messages to both, then
        /// the stay messages each fixed step until they stop touching.</summary>
        public static void Touch(Collider2D a, Collider2D b)
        {
            touching.Add((a, b));
            // The pair is listed even when Contact drops the enter because a side is disabled or
            // inactive, so its stay messages can begin later with no enter ever sent; Unity would
            // send the enter once both sides could meet.
            Contact(a, b, "Enter");
        }

        /// <summary>Two colliders stop touching: trigger or collision exit messages to both.</summary>
        public static void Untouch(Collider2D a, Collider2D b)
        {
            touching.RemoveAll(t => (t.a == a && t.b == b) || (t.a == b && t.b == a));
            // The exit messages go out whether or not the pair was listed, so an Untouch with no
            // matching Touch still sends them; Unity sends an exit only for a contact it reported.
            Contact(a, b, "Exit");
        }

        /// <summary>The object comes into or goes out of the camera's view: OnBecameVisible or
        /// OnBecameInvisible to its MonoBehaviours.</summary>
        public static void SetVisible(GameObject go, bool visible)
        {
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
            {
                Message(behaviour, visible ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }

        // Pairs still touching get the stay messages while both colliders are live and enabled.
        private static void SendStays()
        {
            touching.RemoveAll(t => t.a == null || t.b == null);
            foreach (var (a, b) in touching.ToList())
            {
                // A pair whose collider is disabled or whose object is inactive stays listed and
                // merely gets no stay messages, then picks them up again with no new enter. Unity,
                // with Physics2D.callbacksOnDisable on as it is by default, sends the exit
                // messages when that happens.
                if (a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                {
                    Contact(a, b, "Stay");
                }
            }
        }

        private static void Contact(Collider2D a, Collider2D b, string phase)
        {
            // Only enabled colliders on active objects meet; an exit still reaches the side left.
            if (phase != "Exit" && !(Touchable(a) && Touchable(b)))
            {
                return;
            }
            bool trigger = a.isTrigger || b.isTrigger;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (self == null || !self.gameObject.activeInHierarchy)
                {
                    continue;
                }
                object argument = trigger ? other : new Collision2D(other, self);
                foreach (MonoBehaviour behaviour in self.GetComponents<MonoBehaviour>())
                {
                    Message(behaviour, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", new[] { argument });
                }
            }
        }

        private static bool Touchable(Collider2D collider) => collider != null && collider.enabled && collider.gameObject.activeInHierarchy;

        internal static void Log(LogType type, string message)
        {
            Logs.Add((type, message));
            Console.WriteLine($"[{type}] {message}");
        }

        // ---- objects and their messages ----

        internal static void Register(GameObject go) => Objects.Add(go);

        internal static void Added(Component component)
        {
            if (building > 0)
            {
                pendingAwake.Add(component);
            }
            else
            {
                Refresh(component.gameObject);
            }
        }

        /// <summary>Runs fn with Awake and OnEnable held back until it returns, as a scene or a
        /// clone wakes only once all its objects exist and their fields are set.</summary>
        internal static T Build<T>(Func<T> fn)
        {
            building++;
            T result;
            try
            {
                result = fn();
            }
            finally
            {
                building--;
            }
            if (building == 0)
            {
                var woken = pendingAwake.Select(c => c.gameObject).Distinct().ToList();
                pendingAwake.Clear();
                woken.ForEach(Refresh);
            }
            return result;
        }

        /// <summary>Brings the object and its children in line with their active and enabled
        /// state: Awake once, OnEnable/OnDisable on change, coroutines stopped when inactive.</summary>
        internal static void Refresh(GameObject go)
        {
            if (building > 0 || go == null)
            {
                return;
            }
            bool active = go.activeInHierarchy;
            foreach (Component component in go.components.ToList())
            {
                if (component.destroyed || go.activeInHierarchy != active)
                {
                    continue;
                }
                if (active && !component.awoken)
                {
                    component.awoken = true;
                    if (component is MonoBehaviour awakened)
                    {
                        Message(awakened, "Awake");
                    }
                }
                if (component is Behaviour behaviour && !component.destroyed)
                {
                    bool enable = active && behaviour.enabled;
                    if (enable != behaviour.enabledSent && (component.awoken || !enable))
                    {
                        behaviour.enabledSent = enable;
                        if (behaviour is MonoBehaviour mono)
                        {
                            Message(mono, enable ? "OnEnable" : "OnDisable");
                        }
                    }
                }
                if (!active && component is MonoBehaviour stopped)
                {
                    StopCoroutines(stopped, c => true);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Refresh(child.gameObject);
            }
        }

        private static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return Objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>().ToList());
        }

        private static void RunStarts()
        {
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                if (!behaviour.started && behaviour.awoken && behaviour.isActiveAndEnabled)
                {
                    behaviour.started = true;
                    Message(behaviour, "Start");
                }
            }
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                if (behaviour.started && behaviour.isActiveAndEnabled)
                {
                    Message(behaviour, message);
                }
            }
        }

        private static MethodInfo Find(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Sends a message as Unity does: found by name on any access level, coroutines
        /// started, exceptions logged. Returns whether the behaviour had the method.</summary>
        internal static bool Message(MonoBehaviour behaviour, string name, params object[] args)
        {
            MethodInfo method = Find(behaviour.GetType(), name);
            if (method == null || behaviour.destroyed)
            {
                return false;
            }
            if (Call(behaviour, method, args) is IEnumerator routine)
            {
                StartCoroutine(behaviour, routine);
            }
            return true;
        }

        internal static object Call(MonoBehaviour behaviour, string name, object[] args)
        {
            MethodInfo method = Find(behaviour.GetType(), name);
            return method == null ? null : Call(behaviour, method, args);
        }

        private static object Call(MethodInfo method, object target = null, object[] args = null)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        private static object Call(MonoBehaviour behaviour, MethodInfo method, object[] args)
        {
            int count = method.GetParameters().Length;
            object[] passed = count == 0 ? null : new[] { args.Length > 0 ? args[0] : null };
            return Call(method, behaviour, passed);
        }

        // ---- instantiate and destroy ----

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, (Vector3 position, Quaternion rotation)? placement)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject clone = Build(() =>
            {
                GameObject root = CloneHierarchy(source, map);
                root.name = source.name + "(Clone)";
                foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
                if (placement.HasValue)
                {
                    root.transform.position = placement.Value.position;
                    root.transform.rotation = placement.Value.rotation;
                }
                if (parent != null)
                {
                    root.transform.SetParent(parent, worldPositionStays);
                }
                return root;
            });
            return original is GameObject ? clone : (Object)map[original];
        }

        private static GameObject CloneHierarchy(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            map[source] = go;
            if (source.transform is RectTransform rect)
            {
                go.AddComponent<RectTransform>().sizeDelta = rect.sizeDelta;
            }
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component copy = go.AddComponent(component.GetType());
                if (component is Behaviour behaviour)
                {
                    ((Behaviour)copy).enabled = behaviour.enabled;
                }
                map[component] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneHierarchy(child.gameObject, map).transform.SetParent(go.transform, false);
            }
            go.SetActive(source.activeSelf);
            return go;
        }

        private static readonly Assembly stubAssembly = typeof(Engine).Assembly;

        // Copies what Unity serializes (public or [SerializeField] fields of the game's types; all
        // the state of the stand-ins' own types, but not the engine's own bookkeeping of the
        // component bases), pointing references into the original at the copy.
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool native = t.Assembly == stubAssembly;
                foreach (FieldInfo field in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (native ? field.IsInitOnly : !IsSerialized(field))
                    {
                        continue;
                    }
                    field.SetValue(to, CopyValue(field.GetValue(from), map, native));
                }
            }
        }

        // A new component of the game's types gets what Unity's serializer gives the fields it
        // serializes and finds empty: empty strings, arrays and lists, and new serializable objects
        // (nested as deep as Unity's serializer goes).
        internal static void FillSerialized(object target, int depth = 0)
        {
            for (Type t = target.GetType(); t != null && t.Assembly != stubAssembly; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    Type type = field.FieldType;
                    if (!IsSerialized(field) || field.GetValue(target) != null)
                    {
                        continue;
                    }
                    if (type == typeof(string))
                    {
                        field.SetValue(target, string.Empty);
                    }
                    else if (type.IsArray && type.GetArrayRank() == 1)
                    {
                        field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                    }
                    else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        field.SetValue(target, Activator.CreateInstance(type));
                    }
                    else if (depth < 10 && type.IsClass && !type.IsAbstract && !typeof(Object).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    {
                        object value = Activator.CreateInstance(type, true);
                        FillSerialized(value, depth + 1);
                        field.SetValue(target, value);
                    }
                }
            }
        }

        private static bool IsSerialized(FieldInfo field)
        {
            return !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(field.FieldType)
                && (field.IsPublic || field.IsDefined(typeof(SerializeField), false));
        }

        private static object CopyValue(object value, Dictionary<object, object> map, bool native)
        {
            switch (value)
            {
                case null:
                case string _:
                    return value;
                case Events.UnityEvent unityEvent:
                    // Unity does not carry the listeners added at run time into a copy.
                    return Activator.CreateInstance(unityEvent.GetType(), true);
                case Object obj:
                    return map.TryGetValue(obj, out object mapped) ? mapped : obj;
                case Array array:
                    var arrayCopy = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(CopyValue(array.GetValue(i), map, native), i);
                    }
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        listCopy.Add(CopyValue(item, map, native));
                    }
                    return listCopy;
            }
            Type type = value.GetType();
            if (!type.IsValueType && !native && type.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return copy;
            }
            // A value of any other reference type comes back as the same instance, so the copy
            // shares it with the original. Examples are a Dictionary, or a game class without
            // [Serializable]. Unity skips fields it can't serialize, so the copy keeps what its
            // own field initializer made.
            return value;
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            destroyQueue.Add((target, Time.scaledTime + delay));
        }

        internal static void DestroyNow(Object target)
        {
            if (target == null)
            {
                return;
            }
            // A Transform passed on its own falls through every branch below and nothing happens;
            // Unity instead logs an error that the Transform component can't be destroyed.
            if (target is GameObject go)
            {
                var all = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
                foreach (GameObject each in all)
                {
                    each.components.OfType<Behaviour>().ToList().ForEach(Disable);
                }
                foreach (GameObject each in all)
                {
                    each.components.ForEach(DestroyComponent);
                    each.destroyed = true;
                    Objects.Remove(each);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (target is Component component && !(target is Transform))
            {
                if (component is Behaviour behaviour)
                {
                    Disable(behaviour);
                }
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
            }
            else if (!(target is Component))
            {
                target.destroyed = true;
            }
        }

        private static void Disable(Behaviour behaviour)
        {
            if (behaviour.enabledSent)
            {
                behaviour.enabledSent = false;
                if (behaviour is MonoBehaviour mono)
                {
                    Message(mono, "OnDisable");
                }
            }
        }

        private static void DestroyComponent(Component component)
        {
            if (component.destroyed)
            {
                return;
            }
            if (component is MonoBehaviour behaviour)
            {
                if (component.awoken)
                {
                    Message(behaviour, "OnDestroy");
                }
                StopCoroutines(behaviour, c => true);
                CancelInvoke(behaviour, null);
            }
            component.destroyed = true;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { owner = owner, Routine = routine, MethodName = methodName };
            coroutine.stack.Push(routine);
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner == owner && which(c)).ToList())
            {
                coroutine.done = true;
                coroutines.Remove(coroutine);
            }
        }

        private static bool Ready(Coroutine c)
        {
            switch (c.waitingFor)
            {
                case WaitForSeconds _:
                    return Time.scaledTime >= c.resumeAt;
                case Coroutine other:
                    return other.done;
                case AsyncOperation operation:
                    return operation.isDone;
                default:
                    return true;
            }
        }

        private static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.done && ready(coroutine))
                {
                    Advance(coroutine);
                }
            }
        }

        // Runs the coroutine to its next yield that waits; nested enumerators run inside it.
        private static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy || c.stack.Count == 0)
                {
                    Finish(c);
                    return;
                }
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (!moved)
                {
                    c.stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                c.waitingFor = yielded;
                c.yieldedFrame = Time.frameCount;
                if (yielded is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                if (yielded is WaitForSeconds wait)
                {
                    c.resumeAt = Time.scaledTime + wait.seconds;
                }
                if ((yielded is Coroutine || yielded is AsyncOperation) && Ready(c))
                {
                    continue;
                }
                return;
            }
        }

        private static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
        }

        // ---- Invoke ----

        private sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { owner = owner, method = method, time = Time.scaledTime + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invocations.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invocations.Any(i => i.owner == owner && i.method == method);
        }

        private static void RunInvocations()
        {
            foreach (Invocation invocation in invocations.ToList())
            {
                if (invocation.owner == null)
                {
                    invocations.Remove(invocation);
                }
                else if (invocation.time <= Time.scaledTime && invocations.Contains(invocation))
                {
                    if (invocation.repeat > 0f)
                    {
                        invocation.time += invocation.repeat;
                    }
                    else
                    {
                        invocations.Remove(invocation);
                    }
                    Message(invocation.owner, invocation.method);
                }
            }
        }

        // ---- start-up ----

        private static List<(MethodInfo, RuntimeInitializeLoadType)> FindInitializers()
        {
            var assemblies = new HashSet<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            var queue = new Queue<Assembly>(assemblies);
            while (queue.Count > 0)
            {
                foreach (AssemblyName reference in queue.Dequeue().GetReferencedAssemblies())
                {
                    if (reference.Name.StartsWith("System") || reference.Name.StartsWith("Microsoft") || assemblies.Any(a => a.GetName().Name == reference.Name))
                    {
                        continue;
                    }
                    try
                    {
                        Assembly loaded = Assembly.Load(reference);
                        assemblies.Add(loaded);
                        queue.Enqueue(loaded);
                    }
                    catch (Exception)
                    {
                        // Not present beside the program: nothing to initialise from it.
                    }
                }
            }
            var found = new List<(MethodInfo, RuntimeInitializeLoadType)>();
            foreach (Assembly assembly in assemblies.Where(a => a.GetReferencedAssemblies().Any(r => r.Name == stubAssembly.GetName().Name)))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type type in types)
                {
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var attribute = method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                        if (attribute != null)
                        {
                            found.Add((method, attribute.loadType));
                        }
                    }
                }
            }
            // The sort uses the load type's value, which in this stub rises in run order. Methods
            // of one load type keep the order they were found in, as OrderBy is stable, while
            // Unity guarantees no order among them.
            return found.OrderBy(f => f.Item2).ToList();
        }

        /// <summary>Registers the asset that Resources.Load returns for path.</summary>
        public static void AddResource(string path, Object asset) => Resources.Register(path, asset);
    }
}
