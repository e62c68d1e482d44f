// Stand-in for the Unity engine (UnityEngine): Host (frame loop, messages, coroutines, invokes, destroys, scenes), yield instructions, AsyncOperation and SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static bool AdsAvailable = true;
        public static Action<string> Output = Console.WriteLine;
        public static int ExceptionCount;
        public static bool QuitRequested;
        static bool quitSent;
        public static string LastUrl;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static int pendingLoad = -1;
        internal static string sceneName = "";
        internal static int sceneIndex = -1;
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string name, Action build)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double time)> invokes = new List<(MonoBehaviour owner, string method, double time)>();
        static readonly List<(Object obj, double time)> destroys = new List<(Object obj, double time)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int building;
        static double fixedAccumulator;
        public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        // Destroys every scene object not kept by DontDestroyOnLoad, builds the scene with messages
        // held back, then sends Awake/OnEnable to the active objects in creation order.
        public static void LoadScene(int buildIndex)
        {
            if (!scenes.TryGetValue(buildIndex, out (string name, Action build) scene))
            {
                Debug.LogError("Scene with build index " + buildIndex + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.m_Destroyed && go.transform.parent is null && !go.m_KeepOnLoad && !go.m_Prefab)
                {
                    DestroyNow(go);
                }
            }
            objects.RemoveAll(g => g.m_Destroyed);
            sceneName = scene.name;
            sceneIndex = buildIndex;
            building++;
            try
            {
                scene.build();
            }
            finally
            {
                building--;
            }
            foreach (GameObject go in objects.ToArray())
            {
                Refresh(go, false);
            }
        }

        public static void Frame()
        {
            // Every frame lasts exactly 1/60 s of unscaled time, however long it really took; in
            // Unity, deltaTime is measured each frame.
            const float dt = 1f / 60f;
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.delta = dt * Time.timeScale;
            Time.now += Time.delta;
            Time.unscaledTime += dt;
            Time.realtimeSinceStartup += dt;
            Input.BeginFrame();
            RunStarts();
            // There is no cap on the steps per frame, so a large timeScale runs as many
            // FixedUpdates as the scaled time needs; Unity limits a frame's scaled time with
            // Time.maximumDeltaTime.
            for (fixedAccumulator += Time.delta; Time.fixedDeltaTime > 0f && fixedAccumulator >= Time.fixedDeltaTime - 1e-6; fixedAccumulator -= Time.fixedDeltaTime)
            {
                Time.inFixedStep = true;
                Broadcast("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }
            RunStarts();
            Broadcast("Update");
            RunCoroutines();
            RunInvokes();
            Broadcast("LateUpdate");
            RunDestroys();
            RunLoads();
            if (QuitRequested)
            {
                ApplicationQuit();
            }
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 60.0 - 1e-3); i > 0; i--)
            {
                Frame();
            }
        }

        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void PressKey(string name) => Input.next.Add(name.ToLowerInvariant());

        // Its objects get no messages and are not found by Find*; build its content under it.
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.m_Prefab = true;
            return go;
        }

        // Drops every object at once (no messages) and clears time, input and pending work.
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.m_Destroyed = true;
                go.m_Components.ForEach(c => c.m_Destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            loads.Clear();
            pendingLoad = sceneIndex = -1;
            sceneName = "";
            building = 0;
            fixedAccumulator = 0;
            Time.Reset();
            Input.Reset();
            Physics.Reset();
            Application.targetFrameRate = -1;
            ExceptionCount = 0;
            QuitRequested = quitSent = false;
            LastUrl = null;
            AdsAvailable = true;
        }

        public static void ReportException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            ExceptionCount++;
            MethodBase m = new StackTrace(e, false).GetFrame(0)?.GetMethod();
            Type t = m?.DeclaringType;
            // An iterator's MoveNext is reported as its method.
            bool iterator = t != null && t.Name.StartsWith("<") && t.Name.IndexOf('>') > 1 && t.DeclaringType != null;
            string at = m == null ? "?" : iterator ? t.DeclaringType.Name + "." + t.Name.Substring(1, t.Name.IndexOf('>') - 1) : (t == null ? "" : t.Name + ".") + m.Name;
            Output("Exception: " + e.GetType().FullName + ": " + e.Message + " at " + at);
        }

        public static List<GameObject> SceneObjects() => objects.FindAll(g => !g.m_Destroyed && !g.IsPrefab);

        // OnApplicationQuit, once, whether the quit comes from Application.Quit or the host.
        public static void ApplicationQuit()
        {
            if (quitSent)
            {
                return;
            }
            quitSent = true;
            foreach (GameObject go in SceneObjects())
            {
                SendToObject(go, "OnApplicationQuit");
            }
        }

        // --- Messages

        // Brings the components' Awake/OnEnable/OnDisable state in line with the object's activity.
        internal static void Refresh(GameObject go, bool subtree = true)
        {
            if (building > 0 || go is null)
            {
                return;
            }
            bool live = Live(go);
            foreach (Component c in go.m_Components.ToArray())
            {
                if (live && !c.m_Awoken && !c.m_Destroyed)
                {
                    c.m_Awoken = true;
                    Send(c, "Awake");
                    live = Live(go);
                }
                bool on = live && !c.m_Destroyed && (!(c is Behaviour b) || b.m_Enabled);
                if (on != c.m_EnabledSent && !c.m_Destroyed)
                {
                    c.m_EnabledSent = on;
                    Send(c, on ? "OnEnable" : "OnDisable");
                    live = Live(go);
                }
                if (!live && c is MonoBehaviour mb)
                {
                    StopCoroutines(mb, r => true);
                }
            }
            if (subtree)
            {
                foreach (Transform child in go.transform.m_Children.ToArray())
                {
                    Refresh(child.gameObject);
                }
            }
        }

        static bool Live(GameObject go) => go.activeInHierarchy && !go.IsPrefab;
        static List<Component> Components() => objects.Where(g => !g.m_Destroyed).SelectMany(g => g.m_Components).ToList();

        static void RunStarts()
        {
            foreach (Component c in Components())
            {
                if (c.m_EnabledSent && !c.m_Started && !c.m_Destroyed)
                {
                    c.m_Started = true;
                    Send(c, "Start");
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (Component c in Components())
            {
                if (c.m_EnabledSent && c.m_Started && !c.m_Destroyed)
                {
                    Send(c, message);
                }
            }
        }

        // To every component of an active GameObject, disabled ones too (as Unity's physics messages).
        internal static void SendToObject(GameObject go, string message, params object[] args)
        {
            if (go && go.activeInHierarchy)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!c.m_Destroyed)
                    {
                        Send(c, message, args);
                    }
                }
            }
        }

        // Calls the named method (any access) with the arguments, or with none if it takes none.
        internal static void Send(object target, string message, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), message, args.Length);
            if (m != null)
            {
                Call(target, m, m.GetParameters().Length == 0 ? null : args);
            }
        }

        static void Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                // In Unity only some messages, such as Start, may be coroutines; here every
                // message method that returns an IEnumerator is started as one.
                if (m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine && target is MonoBehaviour mb)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (Exception e)
            {
                ReportException(e);
            }
        }

        // The method of that name on the type or a base, taking at most maxParams parameters (fewest first); cached.
        internal static MethodInfo FindMethod(Type type, string name, int maxParams)
        {
            if (methods.TryGetValue((type, name, maxParams), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= maxParams)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            }
            return methods[(type, name, maxParams)] = found;
        }

        // --- Coroutines and invokes

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    // A coroutine waiting for this one goes on at once, as in Unity.
                    foreach (Coroutine waiting in coroutines.ToArray())
                    {
                        if (!waiting.done && ReferenceEquals(waiting.wait, c) && Time.frameCount >= waiting.resumeFrame)
                        {
                            Step(waiting);
                        }
                    }
                    return;
                }
            }
            catch (Exception e)
            {
                c.done = true;
                ReportException(e);
                return;
            }
            c.resumeFrame = Time.frameCount + 1;
            c.wait = c.routine.Current;
            c.nested = null;
            if (c.wait is WaitForSeconds w)
            {
                c.until = Time.now + w.seconds;
            }
            else if (c.wait is IEnumerator routine)
            {
                c.wait = c.nested = new Coroutine { owner = c.owner, routine = routine };
                coroutines.Add(c.nested);
                Step(c.nested);
            }
        }

        // null: next frame; WaitForSeconds: scaled time; Coroutine: until it ends; anything with a bool isDone: until true.
        static bool Ready(Coroutine c)
        {
            if (Time.frameCount < c.resumeFrame)
            {
                return false;
            }
            if (c.wait is WaitForSeconds)
            {
                return Time.now >= c.until - 1e-9;
            }
            if (c.wait is Coroutine other)
            {
                return other.done;
            }
            // Here any yielded object with a public bool isDone is waited on until it turns true.
            // Unity waits on AsyncOperation and CustomYieldInstruction and treats other objects as
            // a one-frame wait.
            PropertyInfo isDone = c.wait?.GetType().GetProperty("isDone", BindingFlags.Public | BindingFlags.Instance);
            return isDone == null || isDone.PropertyType != typeof(bool) || (bool)isDone.GetValue(c.wait);
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && (!c.owner || !c.owner.gameObject.activeInHierarchy))
                {
                    c.done = true;
                }
                else if (!c.done && Ready(c))
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in coroutines)
            {
                if (!c.done && ReferenceEquals(c.owner, owner) && match(c))
                {
                    c.done = true;
                    if (c.nested != null)
                    {
                        c.nested.done = true;
                    }
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, Time.now + delay));

        static void RunInvokes()
        {
            var due = invokes.Where(i => i.time <= Time.now + 1e-9).OrderBy(i => i.time).ToList();
            invokes.RemoveAll(i => i.time <= Time.now + 1e-9);
            foreach (var i in due.Where(i => i.owner))
            {
                MethodInfo m = FindMethod(i.owner.GetType(), i.method, 0);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                }
                else
                {
                    Call(i.owner, m, null);
                }
            }
        }

        // --- Destroy and scene loads

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj)
            {
                destroys.Add((obj, Time.now + Math.Max(0f, delay)));
            }
        }

        static void RunDestroys()
        {
            for (int pass = 0; pass < 10 && destroys.Any(d => d.time <= Time.now + 1e-9); pass++)
            {
                var due = destroys.FindAll(d => d.time <= Time.now + 1e-9);
                destroys.RemoveAll(d => d.time <= Time.now + 1e-9);
                due.ForEach(d => DestroyNow(d.obj));
            }
            objects.RemoveAll(g => g.m_Destroyed);
        }

        // A GameObject goes with its children: OnDisable for the enabled components, then OnDestroy for the awoken ones.
        internal static void DestroyNow(Object obj)
        {
            // Destroying a Transform silently does nothing here; Unity refuses it and logs an
            // error.
            if (!obj || obj.m_Dying || obj is Transform)
            {
                return;
            }
            obj.m_Dying = true;
            List<GameObject> tree = new List<GameObject>();
            if (obj is GameObject go)
            {
                Collect(go, tree);
            }
            List<Component> all = obj is Component one ? new List<Component> { one } : tree.SelectMany(g => g.m_Components).ToList();
            foreach (Component c in all.Where(c => c.m_EnabledSent))
            {
                c.m_EnabledSent = false;
                Send(c, "OnDisable");
            }
            foreach (Component c in all.Where(c => c.m_Awoken))
            {
                Send(c, "OnDestroy");
            }
            all.ForEach(c => c.m_Destroyed = true);
            tree.ForEach(g => g.m_Destroyed = true);
            if (obj is GameObject root)
            {
                root.transform.Attach(null);
            }
            else if (obj is Component component)
            {
                component.gameObject.m_Components.RemoveAll(x => ReferenceEquals(x, component));
            }
            obj.m_Destroyed = true;
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            go.m_Dying = true;
            tree.Add(go);
            foreach (Transform child in go.transform.m_Children)
            {
                Collect(child.gameObject, tree);
            }
        }

        static void RunLoads()
        {
            foreach (AsyncOperation op in loads)
            {
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    op.activating = true;
                    pendingLoad = op.sceneIndex;
                }
            }
            if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                LoadScene(index);
                foreach (AsyncOperation op in loads.FindAll(o => o.activating))
                {
                    op.progress = 1f;
                    op.isDone = true;
                    loads.Remove(op);
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal int resumeFrame;
        internal double until;
        internal object wait;
        internal Coroutine nested;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        internal bool activating;

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.sceneName, buildIndex = Host.sceneIndex };

        // Loads at the end of the current frame.
        public static void LoadScene(int sceneBuildIndex) => Host.pendingLoad = sceneBuildIndex;

        // Progress rises to 0.9 over three frames; then, if allowSceneActivation, the scene loads at the end of that frame.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            Host.loads.Add(op);
            return op;
        }
    }
}
