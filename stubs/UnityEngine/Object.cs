/*
 * Stands in for the engine's base object: a named thing that compares equal to null once destroyed.
 * Instantiate copies a whole object tree (references inside it point into the copy) or an asset
 * shallowly; Destroy happens at the end of the frame; DontDestroyOnLoad keeps a root object across
 * scene loads; the finds by type look at active objects of the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static Object Instantiate(Object original)
        {
            return Copy(original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Copy(original, true, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        // A component keeps the root object it is on.
        public static void DontDestroyOnLoad(Object target)
        {
            Component c = target as Component;
            GameObject go = c != null ? c.gameObject : target as GameObject;
            // This stub marks the root of any object's tree as kept, even when the target sits
            // under a parent; Unity acts only on root objects or components on them and warns
            // otherwise.
            if (!IsNull(go)) go.transform.root.gameObject.kept = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        // Components of the type on active objects of the scene, in creation order.
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            // Only components are searched, so asking for GameObject finds nothing here, whereas
            // Unity returns the active GameObjects.
            foreach (Component c in Engine.components.ToArray())
            {
                if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) found.Add(c);
            }
            return found.ToArray();
        }

        static Object Copy(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : original as GameObject;
            if (source == null)
            {
                Object asset = (Object)original.MemberwiseClone();
                asset.name = original.name + "(Clone)";
                return asset;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root = CopyTree(source, null, map, sources);
            root.name = source.name + "(Clone)";
            root.transform.position = place ? position : source.transform.position;
            root.transform.rotation = place ? rotation : source.transform.rotation;
            foreach (Component from in sources)
            {
                CopyFields(from, (Component)map[from], map);
            }
            // Awake once the copy is complete (in build mode, at EndBuild).
            if (!Engine.Building)
            {
                foreach (Component from in sources) Engine.Wake(map[from] as MonoBehaviour);
            }
            return component != null ? map[component] : root;
        }

        static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
        {
            RectTransform rect = from.transform as RectTransform;
            GameObject to = rect != null ? new GameObject(from.name, typeof(RectTransform)) : new GameObject(from.name);
            to.tag = from.tag;
            to.layer = from.layer;
            to.active = from.active;
            map[from] = to;
            map[from.transform] = to.transform;
            to.transform.Attach(parent);
            to.transform.localPosition = from.transform.localPosition;
            to.transform.localRotation = from.transform.localRotation;
            to.transform.localScale = from.transform.localScale;
            if (rect != null) ((RectTransform)to.transform).sizeDelta = rect.sizeDelta;
            foreach (Component c in from.components.ToArray())
            {
                if (c is Transform) continue;
                map[c] = to.AddRaw(c.GetType());
                sources.Add(c);
            }
            foreach (Transform child in from.transform.children.ToArray())
            {
                CopyTree(child.gameObject, to.transform, map, sources);
            }
            return to;
        }

        // The fields the scripts (and the stand-in's own components) declare, not the engine's links.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(all))
                {
                    // Every declared field not marked NonSerialized is copied, private and
                    // unserializable ones included, where Unity copies only public or
                    // SerializeField fields of serializable types. Values other than engine
                    // objects, one-dimensional arrays and List<T> are shared by reference here
                    // instead of deep-copied.
                    if (!f.IsNotSerialized) f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
            Behaviour b = from as Behaviour;
            if (b != null) ((Behaviour)to).enabledField = b.enabledField;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Array array = value as Array;
            if (array != null && array.Rank == 1)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) copy.Add(CopyValue(item, map));
                return copy;
            }
            return value;
        }
    }
}
