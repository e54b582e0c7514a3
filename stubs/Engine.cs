// Stand-in for Unity's player loop: game time in fixed steps, the frame order (Start/Update, Invoke
// calls, coroutines, tweens, UniTask waits, queued async continuations, destroys, scene load), and
// the scene table that the host fills with one builder per scene name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 1f / 60f;
        public static float Time { get; private set; }
        public static int Frame { get; private set; }
        public static int ExceptionCount { get; private set; }
        public static TextWriter Errors = Console.Error;
        public static string ActiveScene { get; private set; } = "";
        public static bool BuildingTemplates;
        internal static int Loading;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(MonoBehaviour owner, MethodInfo method, float due)> invokes = new List<(MonoBehaviour, MethodInfo, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Func<bool> done, TaskCompletionSource<bool> source)> waits = new List<(Func<bool>, TaskCompletionSource<bool>)>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly FrameContext context = new FrameContext();
        static string pendingScene;

        public static void Register(string scene, Action build) => builders[scene] = build;

        internal static void Register(GameObject go) => objects.Add(go);

        internal static List<GameObject> Live() => new List<GameObject>(objects);

        public static IEnumerable<GameObject> Objects => Live();

        /// <summary>Destroys everything, the kept objects too, and forgets every pending call.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Live()) DestroyNow(go);
            objects.Clear();
            toDestroy.Clear();
            invokes.Clear();
            coroutines.Clear();
            waits.Clear();
            loads.Clear();
            context.Clear();
            DG.Tweening.DOTween.Clear();
            pendingScene = null;
            ActiveScene = "";
            ExceptionCount = 0;
            Loading = 0;
            BuildingTemplates = false;
        }

        public static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            ExceptionCount++;
            Errors.WriteLine("exception: " + e);
        }

        /// <summary>Runs game code on the frame thread's context, counting what it throws.</summary>
        public static void Run(Action action)
        {
            SynchronizationContext.SetSynchronizationContext(context);
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        public static void LoadScene(string name) => pendingScene = name;

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            pendingScene = name;
            var op = new AsyncOperation();
            loads.Add(op);
            return op;
        }

        /// <summary>True while anything that ends by itself is still pending.</summary>
        public static bool Busy =>
            pendingScene != null || invokes.Count > 0 || coroutines.Count > 0 || waits.Count > 0 ||
            context.Count > 0 || toDestroy.Count > 0 || DG.Tweening.DOTween.FinitePlaying() || Unstarted();

        static bool Unstarted()
        {
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb && mb.awoken && !mb.started) return true;
            return false;
        }

        /// <summary>
        /// Only Awake, Start and Update are ever sent to scripts here. Unity also calls OnEnable,
        /// OnDisable, OnDestroy, LateUpdate and FixedUpdate, and none of these run in this loop.
        /// </summary>
        public static void RunFrame()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            // Game time grows by exactly one sixtieth of a second per frame, however much
            // wall-clock time passes. In Unity, Time.deltaTime varies with the real frame length.
            // Every Delay, Invoke and tween here therefore counts whole Steps.
            Time += Step;
            Frame++;
            List<GameObject> live = Live();
            foreach (GameObject go in live)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.started && !mb.destroyed && go.activeInHierarchy)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
            foreach (GameObject go in live)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.started && !mb.destroyed && go.activeInHierarchy)
                        Call(mb, "Update");
            foreach (var call in invokes.ToArray())
                if (call.due <= Time + 0.0001f)
                {
                    invokes.Remove(call);
                    if (!call.owner.destroyed) Run(() => call.method.Invoke(call.owner, null));
                }
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner.destroyed) coroutines.Remove(co);
                else if (co.frame < Frame) Advance(co);
            DG.Tweening.DOTween.Update(Step);
            foreach (var wait in waits.ToArray())
            {
                bool done;
                try { done = wait.done(); }
                catch (Exception e) { waits.Remove(wait); wait.source.SetException(e); continue; }
                if (done) { waits.Remove(wait); wait.source.SetResult(true); }
            }
            context.RunQueued();
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in Live())
                if (!go.transform.root.gameObject.keep) DestroyNow(go);
            if (!builders.TryGetValue(name, out Action build))
            {
                Report(new InvalidOperationException("no scene named " + name));
                return;
            }
            ActiveScene = name;
            int first = objects.Count;
            Loading++;
            try { Run(build); }
            finally { Loading--; }
            foreach (GameObject go in Live().GetRange(first, objects.Count - first))
                if (go.transform.parent == null && go.activeInHierarchy) AwakeTree(go);
            foreach (AsyncOperation op in loads) op.isDone = true;
            loads.Clear();
        }

        internal static void QueueDestroy(Object o)
        {
            if (o != null) toDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
                go.transform.SetParent(null, false);
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        /// <summary>Awake for every component that is active in the hierarchy and has not had it.</summary>
        internal static void AwakeTree(GameObject go)
        {
            if (Loading > 0 || go.template || go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active) AwakeTree(child.gameObject);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        static void Call(MonoBehaviour mb, string message)
        {
            MethodInfo m = Method(mb.GetType(), message);
            if (m != null) Run(() => m.Invoke(mb, null));
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float time)
        {
            MethodInfo m = Method(owner.GetType(), name);
            if (m == null) Report(new MissingMethodException(owner.GetType().Name, name));
            else invokes.Add((owner, m, Time + time));
        }

        internal static Coroutine AddCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine, frame = Frame };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            co.frame = Frame;
            bool more = false;
            Run(() => more = co.routine.MoveNext());
            if (!more) coroutines.Remove(co);
        }

        /// <summary>A task that the frames complete once done() holds (checked after the tweens each frame).</summary>
        internal static Task Wait(Func<bool> done)
        {
            var source = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            waits.Add((done, source));
            return source.Task;
        }

        /// <summary>Unity's main-thread context: continuations are queued and run inside the frames.</summary>
        sealed class FrameContext : SynchronizationContext
        {
            readonly Queue<(SendOrPostCallback, object)> queue = new Queue<(SendOrPostCallback, object)>();

            public int Count { get { lock (queue) return queue.Count; } }

            public void Clear() { lock (queue) queue.Clear(); }

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (queue) queue.Enqueue((d, state));
            }

            public override void Send(SendOrPostCallback d, object state) => d(state);

            public void RunQueued()
            {
                for (int i = 0; i < 10000; i++)
                {
                    (SendOrPostCallback d, object state) item;
                    lock (queue)
                    {
                        if (queue.Count == 0) return;
                        item = queue.Dequeue();
                    }
                    Run(() => item.d(item.state));
                }
            }
        }
    }
}
