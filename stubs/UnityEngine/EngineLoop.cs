// Stands in for Unity's player loop: the host calls Frame/Run to advance game time; Reset between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal struct PendingDestroy
        {
            internal Object target;
            internal float time;
        }

        internal class PendingInvoke
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float time;
            internal float repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<PendingDestroy> pendingDestroys = new List<PendingDestroy>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string pendingLevel;

        // Called by Application.LoadLevel (at the end of the frame) with the level name: the host builds that scene.
        public static Action<string> SceneBuilder;

        // Exceptions thrown by scripts' messages, invokes and coroutines: logged and kept here, as Unity logs and goes on.
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.m_parent == null) go.DestroyNow();
            objects.Clear();
            pendingDestroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            pendingLevel = null;
            Errors.Clear();
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            Resources.ClearCache();
            Application.Reset();
        }

        public static void Run(float seconds, float dt = 1f / 30f)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / dt));
            for (int i = 0; i < frames; i++) Frame(dt);
        }

        // One frame of dt real seconds.
        public static void Frame(float dt)
        {
            Time.BeginFrame(dt);

            RunStarts();
            while (Time.NextFixedStep())
            {
                ForEachRunning("FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
                RunStarts();
            }
            Time.EndFixedSteps();

            ForEachRunning("Update");
            RunInvokes();
            RunCoroutines();
            RunStarts();
            ForEachRunning("LateUpdate");

            RunDestroys();
            Input.EndFrame();
            if (pendingLevel != null) LoadPendingLevel();
        }

        private static List<Component> Running()
        {
            var list = new List<Component>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_components)
                        if (c.m_onEnabled) list.Add(c);
            return list;
        }

        // Start once, before the first update of an enabled behaviour on an active object.
        private static void RunStarts()
        {
            for (int pass = 0; pass < 100; pass++)
            {
                List<Component> pending = Running().FindAll(c => !c.m_started);
                if (pending.Count == 0) return;
                foreach (Component c in pending)
                {
                    if (c.m_started || !c.m_onEnabled || c.m_destroyed) continue;
                    c.m_started = true;
                    Messages.Call(c, "Start");
                }
            }
        }

        private static void ForEachRunning(string message)
        {
            foreach (Component c in Running())
                if (c.m_onEnabled && !c.m_destroyed && c.m_started && c.m_gameObject.activeInHierarchy)
                    Messages.Call(c, message);
        }

        private static void RunInvokes()
        {
            foreach (PendingInvoke inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.owner.m_destroyed) { invokes.Remove(inv); continue; }
                if (inv.time > Time.time) continue;
                if (inv.repeat > 0f) inv.time += inv.repeat;
                else invokes.Remove(inv);
                if (!Messages.Call(inv.owner, inv.method))
                    Debug.LogError("Invoke: no method " + inv.owner.GetType().Name + "." + inv.method);
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.m_destroyed) { co.done = true; continue; }
                if (co.steppedFrame == Time.frameCount || !Ready(co)) continue;
                Step(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        private static bool Ready(Coroutine co)
        {
            object w = co.current;
            if (w is WaitForSeconds) return Time.time >= co.resumeAt;
            if (w is Coroutine inner) return inner.done;
            return true;
        }

        // Runs a coroutine up to its next yield.
        internal static void Step(Coroutine co)
        {
            co.steppedFrame = Time.frameCount;
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e)
            {
                co.done = true;
                Report(e);
                return;
            }
            co.current = co.routine.Current;
            if (co.current is WaitForSeconds ws) co.resumeAt = Time.time + ws.m_seconds;
        }

        internal static void StopCoroutines(Component owner)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == (object)owner) co.done = true;
        }

        private static void RunDestroys()
        {
            float now = Time.time;
            List<PendingDestroy> due = pendingDestroys.FindAll(d => d.time <= now);
            pendingDestroys.RemoveAll(d => d.time <= now);
            foreach (PendingDestroy d in due)
                if (!d.target.m_destroyed) d.target.DestroyNow();
        }

        private static void LoadPendingLevel()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.m_parent == null && !go.m_keepOnLoad) go.DestroyNow();
            Application.SetLoadedLevel(level);
            Time.LevelLoaded();
            if (SceneBuilder != null) SceneBuilder(level);
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Errors.Add(e);
            Debug.LogException(e);
        }
    }

    // Finds and calls script messages by name on the runtime type: any access level, inherited included.
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            MethodInfo found;
            if (cache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argc && !m.ContainsGenericParameters) { found = m; break; }
            cache[key] = found;
            return found;
        }

        // A parameterless message; false when the component has no such method.
        internal static bool Call(Component c, string name)
        {
            MethodInfo m = Find(c.GetType(), name, 0);
            if (m == null) return false;
            Invoke(c, m, null);
            return true;
        }

        // SendMessage: the one-argument method when the value fits, else the parameterless one.
        internal static bool Send(Component c, string name, object value)
        {
            MethodInfo m = Find(c.GetType(), name, 1);
            if (m != null && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
            {
                Invoke(c, m, new[] { value });
                return true;
            }
            m = Find(c.GetType(), name, 0);
            if (m == null) return false;
            Invoke(c, m, null);
            return true;
        }

        private static void Invoke(Component c, MethodInfo m, object[] args)
        {
            object result;
            try
            {
                result = m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                EngineLoop.Report(e);
                return;
            }
            // Any message whose method returns an IEnumerator is started as a coroutine here,
            // Update included; Unity refuses some messages, Update among them, as coroutines and
            // logs an error instead.
            if (result is IEnumerator routine && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
                mb.StartCoroutine(routine);
        }
    }
}
