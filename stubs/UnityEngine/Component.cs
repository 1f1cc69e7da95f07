/*
 * Stands in for the engine's Component (a part of a GameObject), Behaviour (one that can be
 * enabled) and MonoBehaviour (a script: messages, Invoke and coroutines, run by Engine's frames).
 */
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        // A component's name is its object's name.
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }

        public void BroadcastMessage(string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, options); }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled { get { return enabledField; } set { enabledField = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awakened;
        internal bool started;

        // Due at Time.time + time, after Update; dropped if the script is then inactive or disabled.
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time);
        }

        public void CancelInvoke()
        {
            Engine.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }

        // Runs to the first yield now; the rest in the frames (stops with the object or script).
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.StartCoroutine(this, methodName);
        }
    }
}
