// STAND-IN ONLY, not a Unity type: the one entry point that drives the engine stand-in, used by the
// player (player/) and the tests, never by the game's code. It holds the world (scene objects,
// coroutines, time) and plays the Unity player's part: Awake/OnEnable on creation, Start before the
// first Update, then Update, coroutines, LateUpdate and OnGUI each frame, destruction at the end of the
// frame, and scene loads. Exceptions thrown by scripts are logged and collected, as Unity logs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each step is one whole frame of the length the caller gives, and no real time passes except
    /// while a coroutine waits on a download. Several player timings and messages differ from
    /// Unity's, as noted where they happen.
    /// </summary>
    public static class EngineDriver
    {
        static readonly List<GameObject> world = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static int suspendAwake;
        static bool building;
        static string pendingScene;
        static AsyncOperation pendingSceneOp;
        static string dataPath;

        /// <summary>Every scene load the game asked for, in order.</summary>
        public static readonly List<string> LoadedScenes = new List<string>();
        /// <summary>Debug.Log output and exceptions thrown by scripts.</summary>
        public static readonly List<string> Log = new List<string>();
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>URLs passed to Application.OpenURL.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>Texts drawn by GUI.Label during the last frame's OnGUI.</summary>
        public static readonly List<string> GuiLabels = new List<string>();
        public static bool QuitRequested;
        public static bool EchoLog;
        public static string ActiveScene = "";
        public static int FrameCount;
        public static bool InFrame;
        public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static RuntimePlatform Platform = RuntimePlatform.Android;

        /// <summary>The folder Application.persistentDataPath names (setting MMA_PERSISTENT_DATA_PATH).</summary>
        public static string PersistentDataPath
        {
            get
            {
                if (dataPath == null)
                    PersistentDataPath = Environment.GetEnvironmentVariable("MMA_PERSISTENT_DATA_PATH")
                                         ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
                return dataPath;
            }
            set
            {
                dataPath = Path.GetFullPath(value);
                Directory.CreateDirectory(dataPath);
                PlayerPrefs.Reload();
            }
        }

        /// <summary>Starts a new world, as a fresh start of the app: no objects, time 0, saves read anew.</summary>
        public static void Reset(string persistentDataPath = null, int? seed = null)
        {
            foreach (var g in world.ToList()) g.destroyed = true;
            world.Clear(); coroutines.Clear(); pendingDestroy.Clear(); pendingAwake.Clear(); sceneBuilders.Clear();
            LoadedScenes.Clear(); Log.Clear(); Exceptions.Clear(); OpenedUrls.Clear(); GuiLabels.Clear();
            suspendAwake = 0; pendingScene = null; pendingSceneOp = null; QuitRequested = false; InFrame = false;
            ActiveScene = ""; FrameCount = 0;
            Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Platform = RuntimePlatform.Android;
            Time.Reset(); Input.Reset(); Screen.Reset(); AudioListener.volume = 1f;
            Resources.ClearCache();
            GameStatics.Restore();
            SocialPlatforms.StandInLocalUser.Instance.SignOut(); // a new start of the app is not signed in yet
            Random.rng = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
            if (persistentDataPath != null) PersistentDataPath = persistentDataPath;
            else PlayerPrefs.Reload();
        }

        // A new start of the app begins with the game's static fields as they were first initialised.
        static class GameStatics
        {
            static List<(FieldInfo field, object value)> initial;

            internal static void Restore()
            {
                if (initial == null)
                {
                    Assembly game;
                    try { game = Assembly.Load("Assembly-CSharp"); } catch (IOException) { return; }
                    initial = game.GetTypes().Where(t => !t.ContainsGenericParameters)
                        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        .Where(f => !f.IsLiteral && !f.IsInitOnly)
                        .Select(f => (f, Copy(f.GetValue(null)))).ToList();
                    return;
                }
                foreach (var (field, value) in initial) field.SetValue(null, Copy(value));
            }

            static object Copy(object value) => value is IList list && value.GetType().IsGenericType
                ? Activator.CreateInstance(value.GetType(), list) : value;
        }

        /// <summary>What the player does when the game loads a scene: builds its objects.</summary>
        public static void RegisterScene(string name, Action build) => sceneBuilders[name] = build;

        /// <summary>Builds objects as a scene load does: all fields are set before any Awake runs.</summary>
        public static void Build(Action build)
        {
            suspendAwake++;
            try { build(); }
            finally
            {
                if (--suspendAwake == 0)
                {
                    building = true; // as in Unity, what a scene's Awakes destroy goes at the end of the load
                    try { FlushAwake(); } finally { building = false; }
                    if (!InFrame) FlushDestroy();
                }
            }
        }

        /// <summary>Ends the current scene and builds the named one, as SceneManager.LoadScene does.</summary>
        public static void LoadScene(string name, Action build = null)
        {
            if (build != null) sceneBuilders[name] = build;
            DoLoadScene(name);
        }

        public static void Step(int frames = 1, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < frames; i++) Frame(deltaTime);
        }

        public static void RunFor(float seconds, float deltaTime = 1f / 30f)
        {
            int frames = (int)Math.Ceiling(seconds / deltaTime);
            Step(frames, deltaTime);
        }

        /// <summary>Runs frames until the condition holds (true) or the time is up (false).</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds = 60f, float deltaTime = 1f / 30f)
        {
            for (float t = 0f; t <= maxSeconds; t += deltaTime)
            {
                if (condition()) return true;
                Frame(deltaTime);
            }
            return condition();
        }

        /// <summary>Runs frames until the game loads a scene (the named one, if given).</summary>
        public static bool RunUntilSceneLoad(string name = null, float maxSeconds = 60f, float deltaTime = 1f / 30f)
        {
            int before = LoadedScenes.Count;
            return RunUntil(() => LoadedScenes.Skip(before).Any(s => name == null || s == name), maxSeconds, deltaTime);
        }

        /// <summary>Sends what Unity's physics or animation clips would: calls the named method on every script of the object.</summary>
        public static void Send(GameObject target, string method, params object[] args)
        {
            foreach (var mb in target.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = FindMethod(mb.GetType(), method, args.Length);
                if (m != null) Invoke(mb, m, args);
            }
        }

        public static Collision Collision(GameObject other) => new Collision(other);

        // ---- the world ----

        internal static IEnumerable<GameObject> SceneObjects() => world.Where(g => !g.destroyed).ToList();

        internal static void Register(GameObject g) => world.Add(g);

        internal static void Activated(GameObject root)
        {
            var comps = root.SelfAndDescendants().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            AwakeAndEnable(comps);
        }

        internal static void Deactivated(GameObject root)
        {
            foreach (var g in root.SelfAndDescendants().Where(g => g.activeInHierarchy).ToList())
            {
                coroutines.RemoveAll(c => c.owner.go == g);
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                    if (mb.awoken && mb.enabledField) Call(mb, "OnDisable");
            }
        }

        internal static void AwakeAndEnable(IEnumerable<Component> comps)
        {
            if (suspendAwake > 0)
            {
                pendingAwake.AddRange(comps);
                return;
            }
            foreach (var c in comps.ToList())
            {
                if (!(c is MonoBehaviour mb) || mb.awoken || mb.IsDestroyed || !mb.go.activeInHierarchy) continue;
                mb.awoken = true;
                Call(mb, "Awake");
                if (mb.enabledField && mb.go.activeInHierarchy && !mb.IsDestroyed) Call(mb, "OnEnable");
            }
        }

        static void FlushAwake()
        {
            var list = pendingAwake.ToList();
            pendingAwake.Clear();
            AwakeAndEnable(list);
        }

        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null)) return;
            // Between frames and outside a build, the object goes at once; Unity always defers
            // destruction until after the current update loop.
            if (InFrame || building || suspendAwake > 0) pendingDestroy.Add(obj);
            else DestroyNow(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                if (g.activeInHierarchy && !g.isAsset) Deactivated(g);
                foreach (var d in g.SelfAndDescendants().ToList())
                {
                    d.destroyed = true;
                    // Scripts destroyed with their object get no OnDestroy here, and neither does
                    // a script destroyed on its own below; Unity sends OnDestroy to scripts that
                    // received Awake.
                    foreach (var c in d.components) c.destroyed = true;
                    world.Remove(d);
                }
                g.transform.parentField?.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    coroutines.RemoveAll(co => co.owner == mb);
                    if (mb.awoken && mb.enabledField && mb.go.activeInHierarchy) Call(mb, "OnDisable");
                }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- frames ----

        static void Frame(float dt)
        {
            InFrame = true;
            FrameCount++;
            WaitForDownloads(dt);
            Time.Advance(dt);
            var behaviours = AllBehaviours();
            foreach (var mb in behaviours)
                if (!mb.started && Live(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            // FixedUpdate runs exactly once per frame with the frame's step, where Unity runs it
            // zero or more times per frame at a fixed timestep.
            Each(behaviours, "FixedUpdate");
            Each(behaviours, "Update");
            RunCoroutines();
            Each(behaviours, "LateUpdate");
            GuiLabels.Clear();
            Each(behaviours, "OnGUI");
            InFrame = false;
            FlushDestroy();
            Input.EndFrame();
            if (pendingScene != null)
            {
                string name = pendingScene;
                var op = pendingSceneOp;
                pendingScene = null; pendingSceneOp = null;
                DoLoadScene(name);
                if (op != null) op.isDone = true;
            }
        }

        // Frames are instant here, but a download runs on its own thread in real time: while a coroutine waits
        // for one, the frame lasts up to its deltaTime in real time, as a frame does in Unity.
        static void WaitForDownloads(float dt)
        {
            var pending = coroutines.Where(c => !c.finished).Select(c => c.waitingFor).OfType<WWW>()
                .Where(w => !w.isDone).Select(w => w.running).ToArray();
            if (pending.Length > 0 && dt > 0f) System.Threading.Tasks.Task.WaitAny(pending, TimeSpan.FromSeconds(dt));
        }

        static void FlushDestroy()
        {
            foreach (var o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
        }

        static List<MonoBehaviour> AllBehaviours() =>
            world.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour mb) => !mb.IsDestroyed && mb.enabledField && mb.awoken && mb.go.activeInHierarchy;

        static void Each(List<MonoBehaviour> behaviours, string method)
        {
            foreach (var mb in behaviours)
                if (mb.started && Live(mb)) Call(mb, method);
        }

        internal static void RequestSceneLoad(string name, AsyncOperation op)
        {
            if (InFrame)
            {
                pendingScene = name;
                pendingSceneOp = op;
            }
            else
            {
                // Outside a frame, the scene loads at once and its operation is done at once,
                // whereas Unity loads it in the next frame.
                DoLoadScene(name);
                if (op != null) op.isDone = true;
            }
        }

        static void DoLoadScene(string name)
        {
            foreach (var g in world.Where(g => g.transform.parentField == null && !g.dontDestroyOnLoad && !g.destroyed).ToList())
                DestroyNow(g);
            ActiveScene = name;
            LoadedScenes.Add(name);
            if (sceneBuilders.TryGetValue(name, out var build)) Build(build);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            if (routine == null) { co.finished = true; return co; }
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in coroutines.Where(c => c.owner == owner && c.stack.Contains(routine)).ToList())
            {
                co.finished = true;
                coroutines.Remove(co);
            }
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.finished || co.owner.IsDestroyed || !co.owner.go.activeInHierarchy) continue;
                if (Ready(co)) Advance(co);
            }
            coroutines.RemoveAll(c => c.finished);
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingFor)
            {
                case null: return co.yieldedFrame < FrameCount;
                case WaitForSeconds _: return Time.time >= co.resumeTime;
                case Coroutine other: return other.finished;
                case AsyncOperation op: return op.isDone;
                case WWW www: return www.isDone;
                // Any other yielded value waits one frame, as null does; in Unity a
                // WaitForEndOfFrame would resume later in the same frame.
                default: return co.yieldedFrame < FrameCount;
            }
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Report(co.owner, e);
                    co.finished = true;
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitingFor = y;
                co.yieldedFrame = FrameCount;
                if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
                return;
            }
            co.finished = true;
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argCount = -1)
        {
            var key = (type, name, argCount);
            if (methods.TryGetValue(key, out var found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && (argCount < 0 || m.GetParameters().Length == argCount));
                if (found != null) break;
            }
            methods[key] = found;
            return found;
        }

        internal static void Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = FindMethod(mb.GetType(), method, 0);
            if (m == null) return;
            object r = Invoke(mb, m, null);
            if (r is IEnumerator routine) StartCoroutine(mb, routine);
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e)
            {
                Report(mb, e.InnerException);
                return null;
            }
        }

        static void Report(MonoBehaviour mb, Exception e)
        {
            Exceptions.Add(e);
            Debug.LogError($"{e.GetType().Name} in {mb.GetType().Name} on '{mb.go?.name}': {e.Message}\n{e.StackTrace}");
        }
    }
}
