// Stand-in for the Unity engine's UnityEngine.Object and Component base classes, Instantiate/Destroy and the inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null || x.destroyed, yNull = y is null || y.destroyed;
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // Destroyed at once (the engine waits for the end of the frame); a destroyed object then equals null.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && !(c is Transform) && !c.destroyed) c.Kill();
        }

        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (!(original is Component) && !(original is GameObject)) return (T)original.MemberwiseClone();
            Transform src = original is GameObject g ? g.transform : ((Component)(Object)original).transform;
            return Clone(original, src, null, src.position, src.rotation, true);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            Transform src = original is GameObject g ? g.transform : ((Component)(Object)original).transform;
            return worldPositionStays ? Clone(original, src, parent, src.position, src.rotation, true)
                                      : Clone(original, src, parent, src.localPosition, src.localRotation, false);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Instantiate(original, position, rotation, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            Transform src = original is GameObject g ? g.transform : ((Component)(Object)original).transform;
            return Clone(original, src, parent, position, rotation, true);
        }

        // Deep clone of the original's GameObject tree: references inside the tree are remapped to the clone.
        static T Clone<T>(T original, Transform src, Transform parent, Vector3 pos, Quaternion rot, bool world) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject root;
            EngineHost.cloning++;
            try
            {
                root = CloneTree(src.gameObject, map);
                root.name = src.gameObject.name + "(Clone)";
                foreach (var pair in map)
                    if (pair.Key is Component oc && !(oc is Transform)) CopyFields(oc, (Component)pair.Value, map);
                Transform t = root.transform;
                t.SetParent(parent, false);
                if (world) { t.position = pos; t.rotation = rot; } else { t.localPosition = pos; t.localRotation = rot; }
            }
            finally { EngineHost.cloning--; }
            root.AwakeTree();
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject o, Dictionary<Object, Object> map)
        {
            var c = new GameObject(o.name, o.transform.GetType() == typeof(Transform) ? Type.EmptyTypes : new[] { o.transform.GetType() });
            c.activeSelfValue = o.activeSelfValue;
            map[o] = c;
            map[o.transform] = c.transform;
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localRotation = o.transform.localRotation;
            c.transform.localScale = o.transform.localScale;
            foreach (Component oc in o.components)
                if (!(oc is Transform)) map[oc] = c.CreateComponent(oc.GetType());
            foreach (Transform child in o.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(c.transform, false);
            return c;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
            if (v is UnityEventBase e) return e.CloneRemapped(x => x is object && map.TryGetValue(x, out Object c) ? c : x);
            if (v is Array a)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object x in l) n.Add(Remap(x, map));
                return n;
            }
            return v;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        internal System.Reflection.MethodInfo update;

        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>(bool includeInactive = false) { return gameObject.GetComponentInParent<T>(includeInactive); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }

        internal void Kill()
        {
            if (this is MonoBehaviour mb) mb.StopAllCoroutines();
            destroyed = true;
            gameObject.components.Remove(this);
            EngineHost.components.Remove(this);
        }
    }

    public class Behaviour : Component { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
