// Stand-in for the Unity engine's Transform and RectTransform: a parent/child tree where a world position is the
// parent's world position plus the local position (rotation and scale do not move children), rotations compose.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentT; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (parentT is object) parentT.children.Remove(this);
            parentT = p;
            if (p is object) p.children.Add(this);
            // Only position and rotation are kept here; Unity's SetParent also keeps the world
            // scale.
            if (worldPositionStays) { position = pos; rotation = rot; }
            gameObject.HierarchyChanged(was);
        }

        public Vector3 position
        {
            get { return parentT is null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT is null ? value : value - parentT.position; }
        }

        public Quaternion rotation
        {
            get { return parentT is null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public void Translate(Vector3 translation) { position += rotation * translation; }

        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
    }

    /// <summary>
    /// This RectTransform adds nothing to Transform, while Unity's carries anchors, pivot and size.
    /// </summary>
    public class RectTransform : Transform { }
}
