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

        // Destroyed at once (the engine waits for the end of the frame); a destroyed object then equals null.
        public static void Destroy(GameObject obj) { obj.DestroyTree(); }

        /// <summary>
        /// This stub does nothing with the target, while Unity keeps the object alive when a new
        /// scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        // Deep clone of the original's tree, a root at the original's place: references inside the tree are remapped to the clone.
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root;
            EngineHost.cloning++;
            try
            {
                root = CloneTree(original, map);
                root.name = original.name + "(Clone)";
                foreach (var pair in map)
                    if (pair.Key is Component oc && !(oc is Transform)) CopyFields(oc, (Component)pair.Value, map);
                root.transform.localPosition = original.transform.position;
                root.transform.localRotation = original.transform.rotation;
            }
            finally { EngineHost.cloning--; }
            root.AwakeTree();
            return root;
        }

        static GameObject CloneTree(GameObject o, Dictionary<Object, Object> map)
        {
            var c = new GameObject(o.name);
            if (o.transform is RectTransform) c.AddComponent<RectTransform>();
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
            // This stub copies every instance field, private ones included. Unity's Instantiate
            // carries over only serialized fields, so there a non-serialized private field starts
            // at its default in the clone.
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
            // Any other reference value, such as an instance of a plain class, ends up shared
            // between the original and the clone in this stub. Unity gives the clone its own copy
            // of a serializable class field.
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
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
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

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// This stub drops the header text, while Unity's HeaderAttribute keeps it in its public
        /// header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }
}
