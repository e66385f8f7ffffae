// Stand-in for the Unity engine's player loop: scene loading, frames, lifecycle messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class PendingInvoke { public MonoBehaviour owner; public string method; public double due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        internal static int frame, cloning;
        static bool inScene;
        const float FrameTime = 1f / 60f;
        const double Eps = 1e-6;

        internal static bool DeferAwake { get { return inScene || cloning > 0; } }

        public static IReadOnlyList<GameObject> AllObjects { get { return objects.ToArray(); } }

        public static void Reset()
        {
            foreach (Component c in components) c.destroyed = true;
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear();
            time = 0; frame = 0; cloning = 0; inScene = false;
            Time.timeScale = 1f;
            Time.deltaTime = FrameTime;
            PlayerPrefs.Reload();
        }

        public static void BeginScene() { inScene = true; }

        public static void EndScene()
        {
            inScene = false;
            foreach (Component c in components.ToArray())
                if (!c.destroyed && c.gameObject.activeInHierarchy) AwakeComponent(c);
        }

        public static void Frame()
        {
            frame++;
            // Each frame lasts exactly 1/60 s of unscaled time here, times timeScale, whereas
            // Unity's frame time varies with the device.
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            Component[] all = components.ToArray();
            // Each body moves exactly once per frame by the frame's deltaTime here, while Unity
            // steps 2D physics on its fixed timestep, which may run zero or several times in one
            // frame.
            foreach (Component c in all)
                if (c is Rigidbody2D rb && !rb.destroyed && rb.gameObject.activeInHierarchy) rb.Step();
            foreach (Component c in all)
                if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken && !mb.started && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    mb.update = FindMethod(mb.GetType(), "Update");
                    if (Send(mb, "Start", null) is IEnumerator e) mb.StartCoroutine(e);
                }
            foreach (Component c in all)
                if (c is MonoBehaviour mb && mb.started && !mb.destroyed && mb.update != null && mb.gameObject.activeInHierarchy)
                    Invoke(mb, mb.update, null);
            foreach (PendingInvoke p in invokes.ToArray())
            {
                if (time < p.due - Eps) continue;
                invokes.Remove(p);
                if (p.owner.destroyed) continue;
                if (FindMethod(p.owner.GetType(), p.method) == null) Console.Error.WriteLine("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
                else Send(p.owner, p.method, null);
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.waitingFor == null && c.stepFrame < frame && time >= c.wakeTime - Eps) Step(c);
            coroutines.RemoveAll(c => c.done);
        }

        // Runs frames until that much scaled time has passed; while timeScale is 0 it stops after that much unscaled time.
        public static void Run(float seconds)
        {
            double target = time + seconds, unscaled = 0;
            do { Frame(); unscaled += FrameTime; }
            while (time < target - Eps && !(Time.timeScale <= 0f && unscaled >= seconds - Eps));
        }

        public static void SendApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }

        // Like the engine, PlayerPrefs are written once the quit messages have run.
        public static void SendApplicationQuit()
        {
            Broadcast("OnApplicationQuit", null);
            PlayerPrefs.Save();
        }

        static void Broadcast(string message, object arg)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken && mb.gameObject.activeInHierarchy) Send(mb, message, arg);
        }

        internal static void AwakeComponent(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            if (c is MonoBehaviour mb) Send(mb, "Awake", null);
        }

        // Calls a message by name (private ones too); an exception is printed and the game goes on, as in the engine.
        static object Send(MonoBehaviour mb, string message, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), message);
            return m == null ? null : Invoke(mb, m, arg);
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
        {
            try { return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }

        internal static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                                   m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        // Runs a coroutine up to its next yield: null waits a frame, WaitForSeconds scaled time, a Coroutine or IEnumerator its end.
        internal static void Step(Coroutine c)
        {
            c.stepFrame = frame;
            while (!c.done)
            {
                bool more;
                try { more = c.routine.MoveNext(); }
                catch (Exception ex) { LogException(ex); more = false; }
                if (c.done) return;
                if (!more)
                {
                    c.done = true;
                    Coroutine p = c.parent;
                    if (p != null && p.waitingFor == c && !p.done) { p.waitingFor = null; Step(p); }
                    return;
                }
                object y = c.routine.Current;
                if (y is WaitForSeconds w) { c.wakeTime = time + w.seconds; return; }
                Coroutine k = y as Coroutine;
                if (y is IEnumerator e) k = c.owner.StartCoroutine(e);
                else if (k == null) return;
                if (k != null && !k.done) { k.parent = c; c.waitingFor = k; return; }
            }
        }
    }
}
