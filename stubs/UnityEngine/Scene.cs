// Stand-in for the Unity player loop: keeps the objects of the running scene, sends the game's messages
// (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy, triggers), runs
// coroutines, animators and 2D physics, and destroys objects at the end of the frame. Driven by StandIn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<Component> awake = new HashSet<Component>();
        internal static readonly HashSet<Component> started = new HashSet<Component>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float fixedAccumulator;

        internal static MethodInfo Find(Type type, string message)
        {
            if (methods.TryGetValue((type, message), out var m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == message && !x.IsGenericMethodDefinition);
            return methods[(type, message)] = m;
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour) || c.destroyed) return;
            var m = Find(c.GetType(), message);
            if (m == null) return;
            var ps = m.GetParameters();
            // Unity logs an exception thrown by a script message and goes on with the other
            // scripts. This stub rethrows the inner exception with its stack, so it leaves Send
            // and aborts the rest of the current Frame.
            try { m.Invoke(c, ps.Length == 0 ? null : args.Take(ps.Length).ToArray()); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        // SendMessage: every behaviour on the object that has the method.
        internal static void SendMessage(GameObject go, string message, params object[] args)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour) Send(c, message, args);
        }

        internal static IEnumerable<GameObject> Hierarchy(GameObject root)
        {
            yield return root;
            foreach (var child in root.transform.children.ToArray())
                foreach (var g in Hierarchy(child.gameObject)) yield return g;
        }

        internal static void Wake(Component c)
        {
            if (!awake.Contains(c))
            {
                awake.Add(c);
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy)
            {
                if (c is Animator animator) animator.Rewind();
                Send(c, "OnEnable");
            }
        }

        internal static void Activate(GameObject root)
        {
            foreach (var g in Hierarchy(root).ToArray())
                if (g.activeInHierarchy)
                    foreach (var c in g.components.ToArray()) Wake(c);
        }

        // The root and the descendants that were active under it.
        static IEnumerable<GameObject> ActiveUnder(GameObject root)
        {
            yield return root;
            foreach (var child in root.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    foreach (var g in ActiveUnder(child.gameObject)) yield return g;
        }

        internal static void Deactivate(GameObject root)
        {
            foreach (var g in ActiveUnder(root).ToArray())
                foreach (var c in g.components.ToArray())
                {
                    if (c is MonoBehaviour mb) mb.StopAllCoroutines();
                    if (c is Behaviour b && b.enabled && awake.Contains(c)) Send(c, "OnDisable");
                }
        }

        static List<MonoBehaviour> Running() => objects.ToArray().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static void Each(string message)
        {
            foreach (var b in Running())
                if (b.isActiveAndEnabled && started.Contains(b)) Send(b, message);
        }

        internal static void Frame(float seconds)
        {
            Time.Advance(seconds);
            if (Time.deltaTime > 0)
            {
                fixedAccumulator += Time.deltaTime;
                while (fixedAccumulator >= Time.fixedDeltaTime)
                {
                    fixedAccumulator -= Time.fixedDeltaTime;
                    Time.inFixedStep = true;
                    StartPending();
                    Each("FixedUpdate");
                    Physics2D.Step(Time.fixedDeltaTime);
                    Coroutine.Resume(Coroutine.Phase.FixedUpdate);
                    Time.inFixedStep = false;
                }
            }
            StartPending();
            Each("Update");
            Coroutine.Resume(Coroutine.Phase.Update);
            Animator.StepAll(Time.deltaTime);
            Each("LateUpdate");
            DestroyPending();
            Input.EndFrame();
        }

        static void StartPending()
        {
            for (int guard = 0; guard < 16; guard++)
            {
                var pending = Running().Where(b => b.isActiveAndEnabled && awake.Contains(b) && !started.Contains(b)).ToList();
                if (pending.Count == 0) return;
                foreach (var b in pending)
                    if (b.isActiveAndEnabled && started.Add(b)) Send(b, "Start");
            }
        }

        internal static void DestroyPending()
        {
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (var g in Hierarchy(go).Reverse().ToArray())
                {
                    foreach (var c in g.components.ToArray())
                        if (awake.Contains(c)) Send(c, "OnDestroy");
                    foreach (var c in g.components) { c.destroyed = true; awake.Remove(c); started.Remove(c); }
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                // Destroying a Transform is silently ignored here; Unity refuses it with an error
                // in the log.
                if (c is Transform) return;
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
                if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy && awake.Contains(c)) Send(c, "OnDisable");
                if (awake.Contains(c)) Send(c, "OnDestroy");
                c.destroyed = true;
                awake.Remove(c); started.Remove(c);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        internal static void Quit()
        {
            foreach (var b in Running()) if (b.isActiveAndEnabled) Send(b, "OnApplicationQuit");
        }

        internal static void Focus(bool focus)
        {
            foreach (var b in Running()) if (b.isActiveAndEnabled) Send(b, "OnApplicationFocus", focus);
        }

        internal static void Clear()
        {
            foreach (var go in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(go);
            objects.Clear(); awake.Clear(); started.Clear(); pendingDestroy.Clear();
            Coroutine.all.Clear();
            Physics2D.touching.Clear();
            fixedAccumulator = 0;
            Time.Reset();
        }
    }

    public sealed class Coroutine
    {
        internal enum Phase { Update, FixedUpdate }
        internal static readonly List<Coroutine> all = new List<Coroutine>();
        readonly MonoBehaviour owner;
        readonly Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
        object waiting;
        float until;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
            all.Add(this);
        }

        bool Ready(Phase phase)
        {
            switch (waiting)
            {
                case null: return phase == Phase.Update;
                case WaitForSeconds _: return phase == Phase.Update && Time.time >= until;
                case WaitForSecondsRealtime _: return phase == Phase.Update && Time.realtimeSinceStartup >= until;
                case WaitForFixedUpdate _: return phase == Phase.FixedUpdate;
                case Coroutine c: return phase == Phase.Update && c.done;
                default: return phase == Phase.Update;
            }
        }

        internal void MoveNext()
        {
            while (!done && stack.Count > 0)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch { Finish(); throw; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is System.Collections.IEnumerator nested) { stack.Push(nested); continue; }
                waiting = y;
                if (y is WaitForSeconds ws) until = Time.time + ws.seconds;
                else if (y is WaitForSecondsRealtime wr) until = Time.realtimeSinceStartup + wr.seconds;
                return;
            }
            Finish();
        }

        void Finish()
        {
            done = true;
            owner.coroutines.Remove(this);
            all.Remove(this);
        }

        internal static void Resume(Phase phase)
        {
            foreach (var c in all.ToArray())
            {
                if (c.done) { all.Remove(c); continue; }
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) continue;
                if (c.Ready(phase)) c.MoveNext();
            }
        }
    }

    public sealed class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForSecondsRealtime { internal float seconds; public WaitForSecondsRealtime(float time) { seconds = time; } }
    public sealed class WaitForFixedUpdate { public WaitForFixedUpdate() { } }

    public static class Time
    {
        static float frameDelta;
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; private set; }
        internal static float time;
        internal static bool inFixedStep;

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            realtimeSinceStartup += seconds;
            frameDelta = Mathf.Min(seconds, maximumDeltaTime) * timeScale;
            time += frameDelta;
            timeSinceLevelLoad += frameDelta;
        }

        internal static void Reset()
        {
            frameDelta = unscaledDeltaTime = 0;
            time = timeSinceLevelLoad = 0;
            // Clear sets timeScale back to 1 here; in Unity, loading a scene leaves Time.timeScale
            // as it was.
            timeScale = 1f;
        }
    }
}
