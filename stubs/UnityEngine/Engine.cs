/*
 * The host's side of the engine stand-in (not an engine class): scenes, resources and prefabs, the
 * frame loop, input for the next frame, app pause/quit, and where the device lines go. It also keeps
 * the world the other stand-in classes share: the live objects and components in creation order, the
 * pending wakes, destroys, invokes and coroutines, and the clock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        const float FixedStep = 0.02f;
        const double Epsilon = 1e-6;

        // Where device lines go ([log], [error], [sound], [url], ...).
        public static Action<string> Out = Console.WriteLine;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        static readonly List<GameObject> prefabs = new List<GameObject>();
        static readonly List<Component> wakeQueue = new List<Component>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int _building;
        static string _pendingScene;
        static double _fixedTime;

        internal static double time;
        internal static int frameCount;
        internal static bool inFixedStep;
        internal static bool inEndOfFrame;

        internal static Vector3 mousePosition;
        internal static bool mouseDown;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool _nextMouseDown;
        static bool _held;
        static GameObject _dragged;
        static readonly HashSet<KeyCode> _nextKeys = new HashSet<KeyCode>();

        public static string ActiveScene { get; private set; }
        public static bool QuitRequested { get; internal set; }

        internal static bool Building { get { return _building > 0; } }

        // ---- scenes and resources

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // SceneManager.LoadScene: the load happens at the end of the frame; an unknown name loads nothing.
        internal static void RequestScene(string name)
        {
            if (scenes.ContainsKey(name)) _pendingScene = name;
            else Error(NoScene(name));
        }

        static string NoScene(string name)
        {
            return "Scene '" + name + "' couldn't be loaded because it has not been added to the build settings";
        }

        // Destroys every root object not kept by DontDestroyOnLoad, then builds the scene in build mode.
        public static void LoadSceneNow(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Error(NoScene(name));
                return;
            }
            _pendingScene = null;
            foreach (GameObject root in Roots().ToList())
            {
                if (!root.kept) DestroyNow(root);
            }
            Sweep();
            ActiveScene = name;
            BeginBuild();
            try
            {
                build();
            }
            finally
            {
                EndBuild();
            }
        }

        // Objects and components made until EndBuild get Awake at EndBuild, in creation order.
        public static void BeginBuild()
        {
            _building++;
        }

        public static void EndBuild()
        {
            if (_building == 0 || --_building > 0) return;
            Component[] queued = wakeQueue.ToArray();
            wakeQueue.Clear();
            foreach (Component c in queued) Wake(c as MonoBehaviour);
        }

        // go and its children leave the scene: never found, never sent messages; Instantiate copies them.
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                g.isPrefab = true;
                objects.Remove(g);
                prefabs.Add(g);
                foreach (Component c in g.components)
                {
                    components.Remove(c);
                    wakeQueue.Remove(c);
                }
            }
            return go;
        }

        public static void RegisterResource(string path, Object asset)
        {
            resources[path] = asset;
        }

        internal static Object LoadResource(string path)
        {
            Object asset;
            return resources.TryGetValue(path, out asset) ? asset : null;
        }

        // ---- frames

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Seconds(float s)
        {
            Frames((int)Math.Ceiling(s / Time.deltaTime - 1e-4));
        }

        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            mouseDown = _nextMouseDown;
            _nextMouseDown = false;
            keys.Clear();
            keys.UnionWith(_nextKeys);
            _nextKeys.Clear();

            for (int i = 0; i < components.Count; i++)
            {
                MonoBehaviour mb = components[i] as MonoBehaviour;
                if (mb != null && !mb.started && mb.awakened && Live(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }

            inFixedStep = true;
            while (_fixedTime + FixedStep <= time + Epsilon)
            {
                _fixedTime += FixedStep;
                Broadcast("FixedUpdate");
                foreach (Component c in components.ToArray())
                {
                    Rigidbody rb = c as Rigidbody;
                    if (rb != null && !rb.destroyed && rb.gameObject.activeInHierarchy) rb.Step(FixedStep);
                }
            }
            inFixedStep = false;

            // A press picks the collider under the pointer; each later pressed frame drags it.
            if (!mouseDown) _dragged = null;
            else if (!_held) _dragged = Pressed();
            else if (_dragged != null) Message(_dragged, "OnMouseDrag", false, null, SendMessageOptions.DontRequireReceiver, false);
            // Only OnMouseDrag goes to the picked collider's object; Unity also sends it
            // OnMouseDown, OnMouseUp and the enter, over and exit messages.
            _held = mouseDown;

            // No LateUpdate is sent; Unity calls it on every enabled script after Update and after
            // the coroutines that wait a frame.
            Broadcast("Update");
            RunInvokes();
            RunCoroutines(false);

            // OnWillRenderObject goes once a frame to the started scripts of each object with an
            // enabled renderer, whether in view or not; Unity calls it once for each camera that
            // renders the object, and only when the object is visible.
            Camera.current = Camera.main;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                bool shown = go.components.Any(c => c is Renderer && ((Renderer)c).enabled);
                if (!shown) continue;
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.started && Live(mb)) Send(mb, "OnWillRenderObject");
                }
            }
            Camera.current = null;

            // OnGUI comes once a frame; Unity calls it several times a frame, once for each GUI
            // event such as layout and repaint.
            Broadcast("OnGUI");
            RunCoroutines(true);
            RunDestroys();
            mouseDown = false;
            keys.Clear();

            if (_pendingScene != null) LoadSceneNow(_pendingScene);
        }

        // To every started, enabled script on an active object, in creation order.
        static void Broadcast(string message)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.started && Live(mb)) Send(mb, message);
            }
        }

        static GameObject Pressed()
        {
            RaycastHit hit;
            Camera cam = Camera.main;
            return cam != null && Physics.Raycast(cam.ScreenPointToRay(mousePosition), out hit, Mathf.Infinity) ? hit.collider.gameObject : null;
        }

        static bool Live(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabledField && mb.go.activeInHierarchy;
        }

        // ---- input for the next frame

        public static void SetMouse(Vector3 screenPos, bool down)
        {
            mousePosition = screenPos;
            _nextMouseDown = down;
        }

        public static void HoldKey(KeyCode key)
        {
            _nextKeys.Add(key);
        }

        // ---- app

        public static void AppPause(bool paused)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && Live(mb)) Call(mb, "OnApplicationPause", true, paused);
            }
        }

        // OnApplicationQuit to the scripts, then PlayerPrefs are saved.
        public static void AppQuit()
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && Live(mb)) Send(mb, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
        }

        // ---- state

        public static IEnumerable<GameObject> Roots()
        {
            return objects.Where(go => !go.destroyed && go.transform.parent == null).ToList();
        }

        // A fresh world: no objects, scenes or resources; clock, input and Random from the start;
        // persistentDataPath is dataPath (null: the setting or default) and PlayerPrefs come from there.
        public static void Reset(string dataPath)
        {
            foreach (GameObject go in objects.Concat(prefabs))
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            foreach (Object o in resources.Values)
            {
                if (!ReferenceEquals(o, null)) o.destroyed = true;
            }
            objects.Clear();
            components.Clear();
            prefabs.Clear();
            wakeQueue.Clear();
            toDestroy.Clear();
            invokes.Clear();
            routines.Clear();
            scenes.Clear();
            resources.Clear();
            _building = 0;
            _pendingScene = null;
            ActiveScene = null;
            QuitRequested = false;
            time = 0;
            _fixedTime = 0;
            frameCount = 0;
            inFixedStep = false;
            inEndOfFrame = false;
            mousePosition = Vector3.zero;
            mouseDown = false;
            _nextMouseDown = false;
            _held = false;
            _dragged = null;
            keys.Clear();
            _nextKeys.Clear();
            Camera.current = null;
            Random.Reseed();
            Debug.logger.logEnabled = true;
            QualitySettings.Reset();
            Application.Reset(dataPath);
            PlayerPrefs.Load();
        }

        // ---- the world the stand-in classes share

        internal static void AddObject(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Register(Component c)
        {
            if (c.go.isPrefab) return;
            components.Add(c);
            if (Building) wakeQueue.Add(c);
        }

        // Awake: once, and only on an active object of the scene.
        internal static void Wake(MonoBehaviour mb)
        {
            if (ReferenceEquals(mb, null) || mb.awakened || mb.destroyed || mb.go.isPrefab || !mb.go.activeInHierarchy) return;
            mb.awakened = true;
            Send(mb, "Awake");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (!go.isPrefab) Activate(go, nowActive);
        }

        // The object and its children with their own flag on: scripts wake, or lose their coroutines.
        static void Activate(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                // Unity sends OnEnable and OnDisable when an object turns active or inactive;
                // nothing of the kind is sent here.
                if (!nowActive) StopCoroutines(mb);
                else if (mb.awakened) continue;
                else if (!Building) Wake(mb);
                else if (!wakeQueue.Contains(mb)) wakeQueue.Add(mb);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.active) Activate(child.gameObject, nowActive);
            }
        }

        // go and its children, depth first (parents before children).
        static List<GameObject> Tree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            AddTree(go, list);
            return list;
        }

        static void AddTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children) AddTree(child.gameObject, list);
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !obj.destroyed && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void RunDestroys()
        {
            while (toDestroy.Count > 0)
            {
                Object[] list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
            Sweep();
        }

        static void DestroyNow(Object obj)
        {
            // Destroying a Transform does nothing; Unity logs an error when asked to destroy one.
            if (obj.destroyed || obj is Transform) return;
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            // No OnDestroy reaches the destroyed scripts; Unity sends it to each destroyed script
            // whose object had been active.
            if (go != null)
            {
                List<GameObject> tree = Tree(go);
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
                go.transform.Attach(null);
            }
            else if (component != null)
            {
                component.go.components.Remove(component);
                component.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Sweep()
        {
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
        }

        // ---- messages

        // The method named name on the script's class or a base class, whatever its access, with
        // argCount parameters.
        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                found = t.GetMethods(all).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
            }
            methods[key] = found;
            return found;
        }

        internal static void Send(MonoBehaviour mb, string name)
        {
            Call(mb, name, false, null);
        }

        // Calls the script's method (one taking the value, or one taking nothing); a method that
        // returns IEnumerator runs as a coroutine. An exception is logged as the engine does.
        internal static bool Call(MonoBehaviour mb, string name, bool hasArg, object arg)
        {
            MethodInfo m = hasArg ? FindMethod(mb.GetType(), name, 1) : null;
            if (m == null) m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
                IEnumerator routine = result as IEnumerator;
                if (routine != null) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Fault(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Error("Failed to call function " + name + " of class " + mb.GetType().Name + ": " + e.Message);
            }
            return true;
        }

        // The exception and the first frame of the game's (not the runtime's) code it came from.
        static void Fault(Exception e)
        {
            string at = "";
            foreach (StackFrame frame in new StackTrace(e).GetFrames())
            {
                Type t = frame.GetMethod() == null ? null : frame.GetMethod().DeclaringType;
                if (t == null || (t.Namespace ?? "").StartsWith("System")) continue;
                at = " (at " + t.Name + "." + frame.GetMethod().Name + ")";
                break;
            }
            Error(e.GetType().Name + ": " + e.Message + at);
        }

        internal static void Error(string message)
        {
            Out("[error] " + message);
        }

        // SendMessage / BroadcastMessage: active objects' enabled scripts only.
        internal static void Message(GameObject go, string name, bool hasArg, object arg, SendMessageOptions options, bool children)
        {
            bool received = false;
            foreach (GameObject g in children ? Tree(go) : new List<GameObject> { go })
            {
                if (g.isPrefab || !g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    // Disabled scripts are left out; Unity's SendMessage also calls disabled
                    // scripts and skips only inactive objects.
                    if (mb != null && Live(mb) && Call(mb, name, hasArg, arg)) received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Error("SendMessage " + name + " has no receiver!");
            }
        }

        // ---- Invoke

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }

        // The invokes due now, earliest first; ones added meanwhile wait for the next frame.
        static void RunInvokes()
        {
            List<Invocation> due = invokes.Where(i => i.due <= time + Epsilon).OrderBy(i => i.due).ToList();
            foreach (Invocation i in due)
            {
                if (!invokes.Remove(i)) continue;
                if (!Live(i.owner)) continue;
                if (!Call(i.owner, i.method, false, null))
                {
                    Error("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                }
            }
        }

        // ---- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.go.activeInHierarchy)
            {
                Error("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine);
            routines.Add(c);
            Step(c);
            return c;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string method)
        {
            MethodInfo m = FindMethod(owner.GetType(), method, 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Error("Coroutine '" + method + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try
            {
                routine = (IEnumerator)m.Invoke(owner, null);
            }
            catch (TargetInvocationException e)
            {
                Fault(e.InnerException);
                return null;
            }
            return StartCoroutine(owner, routine);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in routines.Where(r => ReferenceEquals(r.owner, owner)).ToList())
            {
                c.done = true;
                routines.Remove(c);
            }
        }

        // Runs the routine to its next yield and notes what it waits for.
        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Fault(e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                routines.Remove(c);
                return;
            }
            c.wait = c.routine.Current;
            c.frame = frameCount;
            c.atEnd = inEndOfFrame;
            WaitForSeconds seconds = c.wait as WaitForSeconds;
            c.until = seconds != null ? time + seconds.seconds : time;
        }

        // After Update: routines waiting a frame or for seconds. At the end
        // of the frame: routines waiting for it (yielded before this frame's end).
        static void RunCoroutines(bool endOfFrame)
        {
            inEndOfFrame = endOfFrame;
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done || c.owner.destroyed || !c.owner.go.activeInHierarchy) continue;
                bool ready;
                // Anything yielded but WaitForEndOfFrame or WaitForSeconds counts as one frame, so
                // a yielded WaitForFixedUpdate or nested Coroutine resumes after the next Update;
                // Unity waits for the physics step or for the nested routine to finish.
                if (c.wait is WaitForEndOfFrame) ready = endOfFrame && (c.frame < frameCount || !c.atEnd);
                else if (endOfFrame) ready = false;
                else ready = c.frame < frameCount && c.until <= time + Epsilon;
                if (ready) Step(c);
            }
            inEndOfFrame = false;
        }
    }
}
