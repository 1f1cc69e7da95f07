/*
 * Stands in for the engine's GameObject: a named, tagged object with a transform and components,
 * active or not (its own flag and its parents'), messages to its scripts, and the scene finds.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool isPrefab;
        internal bool kept;
        readonly Transform _transform;

        public GameObject(string name) : this(name, new Type[0]) { }

        // typeof(RectTransform) among the types makes the transform a RectTransform.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            _transform.go = this;
            this.components.Add(_transform);
            Engine.AddObject(this);
            Engine.Register(_transform);
            foreach (Type t in components)
            {
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
            }
        }

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, whose setter throws when the tag is
        /// not defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (activeInHierarchy != was) Engine.ActiveChanged(this, !was);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T) return (T)(object)c;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T) found.Add((T)(object)c);
            }
            return found.ToArray();
        }

        // Active objects only, this one first, then the children depth first.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components)
            {
                if (c is T) found.Add((T)(object)c);
            }
            foreach (Transform child in go._transform.children) Collect(child.gameObject, found);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Outside build mode the new script wakes at once (if its object is active).
        public Component AddComponent(Type componentType)
        {
            Component c = AddRaw(componentType);
            if (!Engine.Building) Engine.Wake(c as MonoBehaviour);
            return c;
        }

        internal Component AddRaw(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            Engine.Register(c);
            return c;
        }

        public void SendMessage(string methodName, object value) { Engine.Message(this, methodName, true, value, SendMessageOptions.RequireReceiver, false); }
        public void SendMessage(string methodName, SendMessageOptions options) { Engine.Message(this, methodName, false, null, options, false); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Message(this, methodName, true, value, options, false); }

        public void BroadcastMessage(string methodName, SendMessageOptions options) { Engine.Message(this, methodName, false, null, options, true); }

        // An active object by name, or by path ("a/b"; "/a/b" starts at a root object).
        public static GameObject Find(string name)
        {
            bool fromRoot = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || go.name != parts[0] || !go.activeInHierarchy) continue;
                if (fromRoot && go._transform.parent != null) continue;
                GameObject found = Down(go, parts, 1);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Down(GameObject go, string[] parts, int i)
        {
            if (i == parts.Length) return go;
            foreach (Transform child in go._transform.children)
            {
                if (child.name != parts[i] || !child.gameObject.activeInHierarchy) continue;
                GameObject found = Down(child.gameObject, parts, i + 1);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws for an undefined
        /// tag.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.destroyed && go.tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }

    }
}
