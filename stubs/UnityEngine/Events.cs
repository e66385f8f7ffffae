// Stand-in for the Unity engine's UnityEngine.Events: UnityEvent keeps persistent listeners as (target, method name)
// pairs like the editor stores them (so Instantiate can point them at the clone); UnityEvent also takes runtime delegates.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        List<(Object target, string method)> persistent = new List<(Object, string)>();

        public void AddPersistentListener(Object target, string methodName) { persistent.Add((target, methodName)); }

        // A copy whose persistent targets are passed through map; runtime listeners are not copied, as in the engine.
        internal UnityEventBase CloneRemapped(Func<Object, Object> map)
        {
            var e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            foreach (var p in persistent) e.persistent.Add((map(p.target), p.method));
            return e;
        }

        // Calls each persistent method on its live target, with the argument if the method takes one.
        protected void InvokePersistent(object[] args)
        {
            foreach (var (target, method) in persistent.ToArray())
            {
                if (target == null) continue;
                MethodInfo m = Find(target.GetType(), method, args == null ? 0 : 1);
                if (m == null) { Console.Error.WriteLine("UnityEvent: no method " + method + " on " + target.GetType().Name); continue; }
                try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }

        static MethodInfo Find(Type type, string name, int argCount)
        {
            MethodInfo any = null;
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name != name || n > argCount) continue;
                    if (n == argCount) return m;
                    any = any ?? m;
                }
            return any;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke()
        {
            InvokePersistent(null);
            foreach (UnityAction c in calls.ToArray()) c();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void Invoke(T0 arg0) { InvokePersistent(new object[] { arg0 }); }
    }
}
