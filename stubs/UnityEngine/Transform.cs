/*
 * Stands in for the engine's Transform (local position, rotation and scale under a parent; the world
 * values composed down the hierarchy) and the UI's RectTransform (a Transform with a size).
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _localPosition = Vector3.zero;
        Quaternion _localRotation = Quaternion.identity;
        Vector3 _localScale = Vector3.one;

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

        public Vector3 position
        {
            get { return parentField == null ? _localPosition : parentField.TransformPoint(_localPosition); }
            set { _localPosition = parentField == null ? value : parentField.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentField == null ? _localRotation : parentField.rotation * _localRotation; }
            set { _localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return parentField == null ? _localScale : Vector3.Scale(parentField.lossyScale, _localScale); }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (point - position);
            return Divide(v, lossyScale);
        }

        static Vector3 Divide(Vector3 v, Vector3 by)
        {
            return new Vector3(by.x == 0f ? 0f : v.x / by.x, by.y == 0f ? 0f : v.y / by.y, by.z == 0f ? 0f : v.z / by.z);
        }

        // Setting the parent keeps the world position, rotation and scale.
        public Transform parent
        {
            get { return parentField; }
            set { SetParent(value); }
        }

        void SetParent(Transform parent)
        {
            if (ReferenceEquals(parent, parentField)) return;
            for (Transform t = parent; t != null; t = t.parentField)
            {
                if (ReferenceEquals(t, this)) return;
            }
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            bool was = gameObject.activeInHierarchy;
            Attach(parent);
            position = p;
            rotation = r;
            _localScale = parent == null ? s : Divide(s, parent.lossyScale);
            if (gameObject.activeInHierarchy != was) Engine.ActiveChanged(gameObject, !was);
        }

        // Links the parent only (no values kept, no messages).
        internal void Attach(Transform parent)
        {
            if (parentField != null) parentField.children.Remove(this);
            parentField = parent;
            if (parent != null) parent.children.Add(this);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentField != null) t = t.parentField;
                return t;
            }
        }

        public int childCount { get { return children.Count; } }

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
        /// throws a UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        // A child by name or path ("a/b"), inactive ones too.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            if (relativeTo == Space.Self) _localRotation = _localRotation * Quaternion.Euler(eulers);
            else rotation = Quaternion.Euler(eulers) * rotation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }

        // Along the object's own axes (its scale not applied).
        public void Translate(Vector3 translation) { position += rotation * translation; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
