// Stand-in for the Unity engine's GameObject: active hierarchy and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            EngineHost.objects.Add(this);
            transform = (Transform)CreateComponent(typeof(Transform));
        }

        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfValue && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is sent; deactivating only stops the coroutines
        /// in the tree.
        /// </summary>
        public void SetActive(bool value)
        {
            if (destroyed || activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            HierarchyChanged(was);
        }

        // Called after anything that may change activeInHierarchy (SetActive, SetParent).
        internal void HierarchyChanged(bool was)
        {
            bool now = activeInHierarchy;
            if (now && !was) AwakeTree();
            if (was && !now) ForTree(g => { foreach (Component c in g.components) if (c is MonoBehaviour mb) mb.StopAllCoroutines(); });
        }

        // Awake to the not-yet-awoken components of every active object in this tree (deferred while a scene is built).
        internal void AwakeTree()
        {
            if (EngineHost.DeferAwake) return;
            ForTree(g =>
            {
                if (!g.activeInHierarchy) return;
                foreach (Component c in g.components.ToArray()) EngineHost.AwakeComponent(c);
            });
        }

        void ForTree(Action<GameObject> a)
        {
            a(this);
            foreach (Transform t in transform.children.ToArray()) t.gameObject.ForTree(a);
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            if (transform.parent is object) transform.parent.children.Remove(transform);
            ForTree(g =>
            {
                foreach (Component c in g.components.ToArray()) c.Kill();
                g.destroyed = true;
                EngineHost.objects.Remove(g);
            });
        }

        internal Component CreateComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = this;
            components.Add(c);
            EngineHost.components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t)) return transform.GetType() == t ? transform : ReplaceTransform(t);
            Component c = CreateComponent(t);
            if (activeInHierarchy && !EngineHost.DeferAwake) EngineHost.AwakeComponent(c);
            return c;
        }

        // AddComponent<RectTransform>() turns the plain Transform into a RectTransform, keeping its place and values.
        Transform ReplaceTransform(Type t)
        {
            Transform old = transform, n = (Transform)Activator.CreateInstance(t, true);
            n.gameObject = this;
            n.localPosition = old.localPosition; n.localRotation = old.localRotation; n.localScale = old.localScale;
            n.parentT = old.parentT;
            if (old.parent is object) old.parent.children[old.parent.children.IndexOf(old)] = n;
            n.children.AddRange(old.children);
            foreach (Transform ch in n.children) ch.parentT = n;
            components[components.IndexOf(old)] = n;
            EngineHost.components[EngineHost.components.IndexOf(old)] = n;
            old.destroyed = true;
            return transform = n;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform p = transform; p is object; p = p.parent)
                if (p.gameObject.activeInHierarchy)
                {
                    T t = p.gameObject.GetComponent<T>();
                    if (t != null) return t;
                }
            return default(T);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default(T);
            T t = GetComponent<T>();
            if (t != null) return t;
            foreach (Transform ch in transform.children)
            {
                t = ch.gameObject.GetComponentInChildren<T>(includeInactive);
                if (t != null) return t;
            }
            return default(T);
        }
    }
}
