// Stand-in for the Unity engine: the player loop (messages, coroutines, Invoke, Destroy, scenes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Engine
    {
        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int frame;
        internal static bool inFrame;

        class InvokeEntry { public MonoBehaviour owner; public string method; public float due; public float repeat; }

        internal static void Clear()
        {
            foreach (var g in all.ToArray()) if (!g.destroyed && g.transform.parent == null) DestroyNow(g);
            all.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            frame = 0;
            fixedAccumulator = 0f;
        }

        internal static void Register(GameObject g, bool recursive)
        {
            all.Add(g);
            if (recursive) foreach (var c in g.transform.Children()) Register(c.gameObject, true);
        }
        internal static IEnumerable<GameObject> LiveObjects() { return all.Where(g => !g.destroyed).ToList(); }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methodCache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
                if (m != null) break;
            }
            methodCache[key] = m;
            return m;
        }

        internal static bool SendUserMessage(MonoBehaviour mb, string name, object arg)
        {
            var m = arg == null ? FindMethod(mb.GetType(), name, 0) ?? FindMethod(mb.GetType(), name, 1) : FindMethod(mb.GetType(), name, 1) ?? FindMethod(mb.GetType(), name, 0);
            if (m == null) return false;
            var ps = m.GetParameters();
            if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg)) return false;
            Call(mb, m, ps.Length == 0 ? null : new[] { arg });
            return true;
        }

        internal static void Send(Component c, string name, object arg = null)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed) return;
            var m = FindMethod(mb.GetType(), name, arg == null ? 0 : 1);
            if (m == null && arg != null) m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return;
            Call(mb, m, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                var r = m.Invoke(mb, args);
                // Any message method that returns an IEnumerator runs as a coroutine here, Update
                // included, whereas Unity reports an error for an Update that is a coroutine.
                if (r is IEnumerator e && mb.go != null && mb.go.activeInHierarchy) StartCoroutine(mb, e, null);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
        }

        internal static void AwakeAndEnable(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken)
            {
                c.awoken = true;
                c.EngineAwake();
                Send(c, "Awake");
                if (c.destroyed || !c.go.activeInHierarchy) return;
            }
            if (c is Behaviour b && !b.enabled) return;
            if (!c.enabledState)
            {
                c.enabledState = true;
                c.EngineEnable();
                Send(c, "OnEnable");
            }
        }

        internal static void Disable(Component c, bool deactivating)
        {
            if (!c.enabledState) return;
            c.enabledState = false;
            c.EngineDisable();
            Send(c, "OnDisable");
            if (deactivating && c is MonoBehaviour mb) StopCoroutines(mb, x => true);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine { owner = owner, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (var c in coroutines.ToArray())
                if (c.owner == (object)owner && match(c)) { c.done = true; coroutines.Remove(c); }
        }

        static void Advance(Coroutine co)
        {
            co.wait = null;
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(co); return; }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (y is Coroutine other && other.done) continue;
                co.wait = y;
                co.yieldFrame = frame;
                if (y is WaitForSeconds ws) co.resumeAt = Time.time + ws.seconds;
                else if (y is WaitForSecondsRealtime wr) co.resumeAt = Time.realtimeSinceStartup + wr.waitTime;
                return;
            }
        }
        static void Finish(Coroutine co) { co.done = true; coroutines.Remove(co); }

        enum Phase { Update, Fixed, EndOfFrame }

        static bool Ready(Coroutine co, Phase phase)
        {
            var w = co.wait;
            if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
            if (w is WaitForFixedUpdate) return phase == Phase.Fixed;
            if (phase != Phase.Update) return false;
            if (w is Coroutine other) return other.done;
            if (w is AsyncOperation op) return op.isDone;
            if (co.yieldFrame >= frame) return false;
            if (w is WaitForSeconds) return Time.time >= co.resumeAt - 1e-5f;
            if (w is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= co.resumeAt - 1e-5f;
            if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
            return true;
        }

        static void RunCoroutines(Phase phase)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner == null || co.owner.destroyed) { Finish(co); continue; }
                if (Ready(co, phase)) Advance(co);
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner == null || i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.time + 1e-5f < i.due) continue;
                if (i.repeat > 0f) i.due += i.repeat; else invokes.Remove(i);
                if (!i.owner.isActiveAndEnabled && i.repeat > 0f) continue;
                var m = FindMethod(i.owner.GetType(), i.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.owner, m, null);
            }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroyQueue.Add((obj, Time.time + t));
        }
        static void RunDestroyQueue()
        {
            foreach (var d in destroyQueue.ToArray())
            {
                if (d.due > Time.time + 1e-5f) continue;
                destroyQueue.Remove(d);
                if (!d.obj.destroyed) DestroyNow(d.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                if (g.activeInHierarchy) g.Deactivate();
                DestroyTree(g);
                g.transform.DetachFromParent();
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                Disable(c, true);
                if (c.awoken) { c.EngineDestroy(); Send(c, "OnDestroy"); }
                c.destroyed = true;
                c.go?.components.RemoveAll(x => ReferenceEquals(x, c));
                if (c is MonoBehaviour mb) { StopCoroutines(mb, x => true); CancelInvoke(mb, null); }
            }
            else obj.destroyed = true;
        }
        static void DestroyTree(GameObject g)
        {
            foreach (var child in g.transform.Children()) DestroyTree(child.gameObject);
            foreach (var c in g.components.ToArray())
            {
                if (c.awoken) { c.EngineDestroy(); Send(c, "OnDestroy"); }
                c.destroyed = true;
                if (c is MonoBehaviour mb) { StopCoroutines(mb, x => true); CancelInvoke(mb, null); }
            }
            g.destroyed = true;
            all.RemoveAll(x => ReferenceEquals(x, g));
        }

        // ---- frame ----
        static List<Component> ActiveComponents()
        {
            var list = new List<Component>();
            foreach (var g in all.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.components) if (!c.destroyed) list.Add(c);
            return list;
        }

        static void Each(string message)
        {
            foreach (var c in ActiveComponents())
                if (c is MonoBehaviour mb && mb.enabled && mb.started && !mb.destroyed && mb.go.activeInHierarchy) Send(mb, message);
        }

        internal static void Broadcast(string message) { Each(message); }

        static void RunStarts()
        {
            foreach (var c in ActiveComponents())
                if (c is MonoBehaviour mb && mb.enabled && mb.awoken && !mb.started && !mb.destroyed && mb.go.activeInHierarchy)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
        }

        static float fixedAccumulator;

        internal static void Step(float dt)
        {
            inFrame = true;
            frame++;
            Time.Advance(dt);
            Input.BeginFrame();
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.fixedDeltaTime > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics.FixedStep(Time.fixedDeltaTime);
                RunCoroutines(Phase.Fixed);
            }
            Input.MouseEvents();
            RunStarts();
            Each("Update");
            RunInvokes();
            RunCoroutines(Phase.Update);
            foreach (var c in ActiveComponents())
                if (!c.destroyed && (!(c is Behaviour b) || b.enabled)) c.EngineUpdate();
            Each("LateUpdate");
            Event.Dispatch();
            RunCoroutines(Phase.EndOfFrame);
            RunDestroyQueue();
            SceneManagement.SceneManager.ProcessPending();
            Input.EndFrame();
            inFrame = false;
        }
    }
}
