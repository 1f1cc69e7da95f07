/*
 * Plays the engine's part: starts the game as its first scene would (the persistent managers, then
 * Title) and runs the typed commands of the design notes, each returning the text it printed.
 * The small builder helpers at the end are shared by the scene builders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using GoogleMobileAds.Android;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps its state in statics shared by every call, the toggle actions and Quitted, which Start
/// clears, so Start must run before any Run and can run again for a fresh game. Run turns each
/// command's output and errors into returned text, and the public helpers at the end are what the
/// scene builders call to make their objects.
/// </summary>
public static class Host
{
    /// <summary>
    /// DeclaredOnly is added at each use and the loops walk BaseType themselves, because a type's
    /// reflection lookup does not return private members declared in a base class; this way a
    /// private field or method of any ancestor is reached, the most derived one first.
    /// </summary>
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// The help command prints this unchanged, and nothing ties it to Command, so the command names
    /// here must be kept matching its cases by hand.
    /// </summary>
    const string Help =
        "PATH: an object's path from its root, as GameObject.Find takes it; in quotes when it has spaces\n" +
        "load SCENE               load a scene as the engine does\n" +
        "wait SECONDS | frames N  run frames\n" +
        "click PATH METHOD [ARG]  METHOD (with an int or text ARG) on PATH's scripts, as a button does\n" +
        "touch PATH OTHER         PATH's scripts get OnTriggerEnter with OTHER's enabled collider (none: nothing)\n" +
        "hit PATH OTHER           PATH's scripts get OnCollisionEnter with OTHER\n" +
        "on PATH                  a tap on a toggle: it turns on, the others of its group off\n" +
        "mouse X Y [down]         pointer at screen X,Y for the next frame (pressed with \"down\")\n" +
        "key NAME                 key NAME held during the next frame\n" +
        "new NAME [PARENT]        an empty object\n" +
        "add PATH TYPE [F=V ...]  a component with serialized fields (number, true/false, text, @PATH)\n" +
        "show [PATH]              the active objects: path, position, scale, text, sprite, alpha below 1, animator, toggle\n" +
        "state                    the saved progress, the quality level and, in Game, the katamari's level and size\n" +
        "pause                    the app goes to the background and back\n" +
        "purchase PRODUCT RES     the ads SDK's Java side hands over a purchase of PRODUCT, resolved as RES\n" +
        "quit                     quit as the app does (progress is saved)\n";

    /// <summary>
    /// Each name must be a public field of DateManager, because State reads it with GetField's
    /// default lookup and a null target; a name without such a field makes State throw, and Run
    /// then prints the exception's message after the lines already written.
    /// </summary>
    static readonly string[] _saved = { "Item_Coin", "Katamari_Date", "Stg_Clear", "Best_Score", "Char_Get", "Char_New",
        "Char_Serect", "Stg_Serect", "Stg_Misson", "Tutorial", "ReviewCnt", "New_Wakusei", "Gacha_kai", "Gacha_List" };

    // what a scene wires to a toggle's change
    static Dictionary<Toggle, Action> _toggleActions = new Dictionary<Toggle, Action>();

    /// <summary>True once quit has run.</summary>
    public static bool Quitted { get; private set; }

    /// <summary>
    /// The engine is reset before anything is registered, and the asset prefabs are registered
    /// before the scene builders that use them. The persistent managers are made between BeginBuild
    /// and EndBuild before Title loads, so they already exist when Title is built.
    /// </summary>
    public static void Start(string dataPath)
    {
        // Wipes the engine's previous run; Host's own statics are reset on the next lines because
        // Reset does not touch them.
        Engine.Reset(dataPath);
        _toggleActions.Clear();
        Quitted = false;
        Assets.Register();
        // A scene is found by the name given here, so a load command or a script must spell it
        // exactly this way, Stg_Serect included.
        Engine.RegisterScene("Title", TitleScene.Build);
        Engine.RegisterScene("Stg_Serect", StgSerectScene.Build);
        Engine.RegisterScene("Game", GameScene.Build);
        Engine.RegisterScene("Gacha", GachaScene.Build);
        Engine.RegisterScene("Gacha_Get", GachaGetScene.Build);
        Engine.RegisterScene("Space_World", SpaceWorldScene.Build);
        // no script of these two is in src/: their content is the engine's art, so they load blank
        Engine.RegisterScene("Opning", () => { });
        Engine.RegisterScene("Itoko", () => { });

        Engine.BeginBuild();
        foreach (Type t in new[] { typeof(DateManager), typeof(FadeManager), typeof(AudioManager), typeof(BgmManager), typeof(AdMobManager) })
        {
            // Each manager is a root object named after its type, so show lists it and a path such
            // as DateManager finds it.
            new GameObject(t.Name, t);
        }
        Engine.EndBuild();
        // One frame passes with only the managers present. Title then loads at once and gets one
        // frame of its own before Start returns.
        Engine.Frame();
        Engine.LoadSceneNow("Title");
        Engine.Frame();
    }

    /// <summary>Runs one typed command and returns what it printed, device lines included.</summary>
    public static string Run(string line)
    {
        // Everything the engine prints during the command goes into sb in order with Host's own
        // lines, and the earlier sink is put back in finally even when the command throws.
        var sb = new StringBuilder();
        Action<string> old = Engine.Out;
        Engine.Out = s => sb.AppendLine(s);
        try
        {
            // words; a path with spaces goes in quotes ("Main Camera")
            string[] w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value.Trim('"')).ToArray();
            // A quoted part counts as one word with its quotes trimmed, so click "Main Camera"
            // Shake 3 gives click, Main Camera, Shake, 3. A blank line, or one whose first word
            // starts with #, does nothing and returns empty text.
            if (w.Length > 0 && !w[0].StartsWith("#"))
            {
                Command(w, sb);
            }
        }
        catch (TargetInvocationException e)
        {
            // what the engine logs for a script's exception
            sb.AppendLine("[error] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
        catch (IndexOutOfRangeException)
        {
            // Thrown when a command reads a word the line lacks, such as w[2] in click or touch;
            // arg alone is never indexed, since it becomes null instead.
            sb.AppendLine("too few words (help lists the commands)");
        }
        catch (Exception e)
        {
            // This catches Host's own ArgumentExceptions from Find, AddCommand and Fields, as well
            // as failed number or key parses, and prints only the message.
            sb.AppendLine(e.Message);
        }
        finally
        {
            Engine.Out = old;
        }
        return sb.ToString();
    }

    static void Command(string[] w, StringBuilder sb)
    {
        // Null when the line holds only the command word; show then lists every root, and help,
        // state, pause and quit never read it.
        string arg = w.Length > 1 ? w[1] : null;
        switch (w[0])
        {
            case "load":
                // the load happens at the end of the first frame, the scene's Start in the next
                UnityEngine.SceneManagement.SceneManager.LoadScene(arg);
                Engine.Frames(2);
                break;
            case "wait":
                // Seconds get a number parsed independently of culture, so wait 0.5 means the same
                // on any machine.
                Engine.Seconds(Num(arg));
                break;
            case "frames":
                Engine.Frames(int.Parse(arg));
                break;
            case "click":
                // Every matching script is called first and only then does a single frame run, so
                // that frame shows the combined effect of the calls.
                Click(Find(arg), w[2], w.Length > 3 ? w[3] : null, sb);
                Engine.Frame();
                break;
            case "touch":
                // The first enabled collider of OTHER is the one passed on; if OTHER has none, the
                // command stops without sending anything or running a frame.
                Collider touched = Find(w[2]).GetComponents<Collider>().FirstOrDefault(c => c.enabled);
                if (touched == null)
                {
                    sb.AppendLine(w[2] + " has no enabled collider");
                    break;
                }
                // With DontRequireReceiver the message reaches every script of PATH that defines
                // OnTriggerEnter, and it raises no error when none does.
                Find(arg).SendMessage("OnTriggerEnter", touched, SendMessageOptions.DontRequireReceiver);
                Engine.Frame();
                break;
            case "hit":
                GameObject other = Find(w[2]);
                // The Collision is built by hand from OTHER's components; a missing Collider or
                // Rigidbody is simply left null in it.
                var col = new Collision { gameObject = other, collider = other.GetComponent<Collider>(), rigidbody = other.GetComponent<Rigidbody>(), transform = other.transform };
                Find(arg).SendMessage("OnCollisionEnter", col, SendMessageOptions.DontRequireReceiver);
                Engine.Frame();
                break;
            case "on":
                Toggle toggle = Find(arg).GetComponent<Toggle>();
                // isOn is set directly, and the scene's action runs only if one was registered
                // with OnChange; it runs even when the toggle was already on.
                toggle.isOn = true;
                Action action;
                if (_toggleActions.TryGetValue(toggle, out action))
                {
                    action();
                }
                Engine.Frame();
                break;
            case "mouse":
                // The pointer is placed at X,Y with Z 0, and it counts as pressed only when the
                // fourth word is exactly down.
                Engine.SetMouse(new Vector3(Num(arg), Num(w[2]), 0), w.Length > 3 && w[3] == "down");
                Engine.Frame();
                break;
            case "key":
                // Key names ignore case, so key space and key Space both hold KeyCode.Space; an
                // unknown name throws, and Run prints the parse error.
                Engine.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                Engine.Frame();
                break;
            case "new":
                // No frame runs, so add commands can follow before the next frame.
                Obj(arg, w.Length > 2 ? Find(w[2]) : null);
                break;
            case "add":
                // The words after the type name are the F=V pairs.
                AddCommand(Find(arg), w[2], w.Skip(3));
                break;
            case "show":
                if (arg == null)
                {
                    // The roots are copied to a list before the walk; each root's path begins with
                    // its own name.
                    foreach (GameObject root in Engine.Roots().ToList())
                    {
                        Show(root.transform, root.name, sb);
                    }
                }
                else
                {
                    // The path as typed becomes the prefix of every child path printed beneath it.
                    Show(Find(arg).transform, arg, sb);
                }
                break;
            case "state":
                State(sb);
                break;
            case "pause":
                // The app goes to the background and comes back with no frame run between or after
                // the two calls.
                Engine.AppPause(true);
                Engine.AppPause(false);
                break;
            case "purchase":
                Purchase(arg, w[2], sb);
                break;
            case "quit":
                // Quitted tells Program to stop reading commands after this one.
                Engine.AppQuit();
                Quitted = true;
                break;
            case "help":
                sb.Append(Help);
                break;
            default:
                sb.AppendLine("unknown command " + w[0] + " (help lists the commands)");
                break;
        }
    }

    static GameObject Find(string path)
    {
        // GameObject.Find returns only active objects, so an inactive object, or one under an
        // inactive parent, is reported as missing.
        GameObject go = GameObject.Find(path);
        if (go == null)
        {
            throw new ArgumentException("no active object " + path);
        }
        return go;
    }

    static float Num(string s)
    {
        // With the invariant culture the dot is always the decimal point, so 1.5 is one and a
        // half, and 1,5 throws a FormatException that Run prints.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // METHOD on each script of go that has it, with ARG as the parameter's type (int, text, ...)
    static void Click(GameObject go, string name, string arg, StringBuilder sb)
    {
        // The calls are counted so that a method no script has is reported instead of passing
        // silently.
        int called = 0;
        // The filter keeps only components of go itself and none of its children; when two scripts
        // both define the method, both are called.
        foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>().Where(b => b.gameObject == go))
        {
            object[] args;
            MethodInfo m = Method(b.GetType(), name, arg, out args);
            if (m != null)
            {
                m.Invoke(b, args);
                called++;
            }
        }
        if (called == 0)
        {
            sb.AppendLine("no script of " + go.name + " has " + name + (arg == null ? "()" : "(" + arg + ")"));
        }
    }

    /// <summary>
    /// The most derived type is searched first. Within a type, the first method wins if it has the
    /// name, the right parameter count and a parameter type the text converts to; with arg 3, a
    /// method taking int receives 3, and with no arg only parameterless methods match.
    /// </summary>
    static MethodInfo Method(Type type, string name, string arg, out object[] args)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly))
            {
                ParameterInfo[] p = m.GetParameters();
                if (m.Name != name || p.Length != (arg == null ? 0 : 1))
                {
                    continue;
                }
                // A FormatException or InvalidCastException only skips that overload, so another
                // can match; other failures, such as an OverflowException for a number too big for
                // int, escape to Run.
                try
                {
                    args = arg == null ? new object[0] : new[] { Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture) };
                    return m;
                }
                catch (Exception e) when (e is FormatException || e is InvalidCastException)
                {
                }
            }
        }
        // With no match, args is null and Click reports the missing method.
        args = null;
        return null;
    }

    static void AddCommand(GameObject go, string typeName, IEnumerable<string> fields)
    {
        // Types are matched by simple name, searching the game's assembly before the engine's and
        // keeping only types that derive from Component; the first match wins, whatever its
        // namespace.
        Type type = typeof(DateManager).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
            .FirstOrDefault(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
        if (type == null)
        {
            throw new ArgumentException("no component type " + typeName);
        }
        // fields are set before Awake, as from a scene file
        Engine.BeginBuild();
        try
        {
            Component c = go.AddComponent(type);
            foreach (string f in fields)
            {
                // The split happens only at the first =, so _text=a=b sets _text to a=b. A word
                // with no = has no value part and ends as Run's too-few-words message.
                string[] fv = f.Split(new[] { '=' }, 2);
                Fields.Set(c, fv[0], Value(FieldType(type, fv[0]), fv[1]));
            }
        }
        finally
        {
            // EndBuild is in finally, so a failing field still ends build mode; the component
            // keeps the fields that were set before the failure.
            Engine.EndBuild();
        }
    }

    /// <summary>
    /// This searches in the same order as Fields.Set, so the type found belongs to the field Set
    /// will write.
    /// </summary>
    static Type FieldType(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
            if (f != null)
            {
                return f.FieldType;
            }
        }
        throw new ArgumentException(type.Name + " has no field " + name);
    }

    // number, true/false, text, @PATH (the object or its component of type t); arrays comma separated
    static object Value(Type t, string v)
    {
        // Arrays are handled first, so the element type decides how each comma-separated part is
        // read; @A,@B fills a GameObject[] with the two objects found.
        if (t.IsArray)
        {
            string[] parts = v.Split(',');
            Array a = Array.CreateInstance(t.GetElementType(), parts.Length);
            for (int i = 0; i < parts.Length; i++)
            {
                a.SetValue(Value(t.GetElementType(), parts[i]), i);
            }
            return a;
        }
        if (v.StartsWith("@"))
        {
            GameObject go = Find(v.Substring(1));
            // For any other type the value is the object's component of that type, or null when
            // the object has none.
            return t == typeof(GameObject) ? go : (object)go.GetComponent(t);
        }
        if (t.IsEnum)
        {
            // Enum names ignore case.
            return Enum.Parse(t, v, true);
        }
        // Everything else goes through Convert, so true and false fill bools and numbers are read
        // with a dot.
        return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
    }

    static void Show(Transform t, string path, StringBuilder sb)
    {
        // An inactive object is skipped together with its whole subtree, since the recursion below
        // is the only way children are reached.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        // As built, the coin counter prints Canvas/Coin pos (250, 600, 0) scale (1, 1, 1). Its
        // text is printed on the Canvas/Coin/Text line.
        sb.Append(path + " pos " + V(t.position) + " scale " + V(t.localScale));
        Text text = t.GetComponent<Text>();
        if (text != null)
        {
            // Line breaks in the text print as \n, so each object stays on one output line.
            sb.Append(" text \"" + text.text.Replace("\n", "\\n") + "\"");
        }
        Image image = t.GetComponent<Image>();
        if (image != null && image.sprite != null)
        {
            sb.Append(" sprite " + image.sprite.name);
        }
        // Alpha is printed only when it is below 1, with at most two decimals.
        if (image != null && image.color.a < 1f)
        {
            sb.Append(" alpha " + image.color.a.ToString("0.##", CultureInfo.InvariantCulture));
        }
        Animator animator = t.GetComponent<Animator>();
        if (animator != null)
        {
            // Every Animator is shown with its int parameter Ugoki.
            sb.Append(" Ugoki " + animator.GetInteger("Ugoki"));
        }
        Toggle toggle = t.GetComponent<Toggle>();
        if (toggle != null)
        {
            sb.Append(" isOn " + toggle.isOn);
        }
        sb.AppendLine();
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), path + "/" + t.GetChild(i).name, sb);
        }
    }

    /// <summary>
    /// Math.Round receives the float as a double, and the 0.## format drops trailing zeros, so
    /// (1.5f, 0f, -2.254f) prints as (1.5, 0, -2.25).
    /// </summary>
    static string V(Vector3 v)
    {
        // + 0.0 turns -0 into 0
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})",
            Math.Round(v.x, 2) + 0.0, Math.Round(v.y, 2) + 0.0, Math.Round(v.z, 2) + 0.0);
    }

    // the Java side: a purchase object that answers the product id and prints each call it gets
    static void Purchase(string product, string resolution, StringBuilder sb)
    {
        // The name must match exactly, case included, unlike key names and enum fields. Otherwise
        // the valid names are listed and no purchase object is made.
        if (!Enum.GetNames(typeof(PurchaseResolutionType)).Contains(resolution))
        {
            sb.AppendLine("no PurchaseResolutionType " + resolution + " (" + string.Join(", ", Enum.GetNames(typeof(PurchaseResolutionType))) + ")");
            return;
        }
        // Every call made on the object adds a [java] line to this command's output. Only
        // getProductId gets an answer, PRODUCT; every other call receives null.
        var java = new AndroidJavaObject((method, args) =>
        {
            sb.AppendLine("[java] " + method + "(" + string.Join(",", args) + ")");
            return method == "getProductId" ? product : null;
        });
        ICustomInAppPurchase purchase = new CustomInAppPurchase(java);
        // Reading ProductId before RecordResolution puts any calls it makes on the object ahead of
        // the ProductId line, and the calls made while recording after it.
        sb.AppendLine("ProductId " + purchase.ProductId);
        purchase.RecordResolution((PurchaseResolutionType)Enum.Parse(typeof(PurchaseResolutionType), resolution));
    }

    static void State(StringBuilder sb)
    {
        foreach (string name in _saved)
        {
            object v = typeof(DateManager).GetField(name).GetValue(null);
            // Collections print as their elements joined by commas, so an int[] of 1, 0, 2 prints
            // as 1,0,2; strings are kept whole even though they are also IEnumerable.
            sb.AppendLine(name + " " + (v is IEnumerable e && !(v is string) ? string.Join(",", e.Cast<object>()) : v));
        }
        sb.AppendLine("quality " + QualitySettings.GetQualityLevel());
        // The katamari lines appear only while a GameMangaer exists, and only the Game scene
        // builds one.
        GameMangaer game = UnityEngine.Object.FindObjectOfType<GameMangaer>();
        if (game != null)
        {
            sb.AppendLine("Katamari_Lv " + GameMangaer.Katamari_Lv);
            sb.AppendLine("size " + game.Get_gensaisu());
        }
    }

    // ---- builder helpers ----

    /// <summary>What the scene wires to the toggle's change (the host's "on" command runs it).</summary>
    public static void OnChange(Toggle toggle, Action action)
    {
        // Assigning by key replaces any earlier action for the same toggle, so only the last one
        // wired runs; Start clears them all.
        _toggleActions[toggle] = action;
    }

    /// <summary>An object under parent (a root when null) at local position x, y, z.</summary>
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        return Place(new GameObject(name), parent, x, y, z);
    }

    /// <summary>A UI object (its transform a RectTransform) under parent.</summary>
    public static GameObject Ui(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        // The RectTransform is given at creation, which is what lets Size cast the transform.
        return Place(new GameObject(name, typeof(RectTransform)), parent, x, y, 0);
    }

    /// <summary>A UI object with an Image: a button, window or picture.</summary>
    public static GameObject Image(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject go = Ui(name, parent, x, y);
        go.AddComponent<Image>();
        return go;
    }

    public static Text Text(string name, GameObject parent, string text = "")
    {
        // The Text goes on a new UI child of parent named name, so the returned component's
        // gameObject is that child.
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>Adds T to go and sets its serialized fields from name, value pairs.</summary>
    public static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        return Set(go.AddComponent<T>(), fields);
    }

    /// <summary>Sets c's serialized fields from name, value pairs.</summary>
    public static T Set<T>(T c, params object[] fields) where T : Component
    {
        // Fields are read two at a time: the entry at an even index is the name and must be a
        // string, and the next entry is its value. An odd count throws IndexOutOfRangeException at
        // the last name.
        for (int i = 0; i < fields.Length; i += 2)
        {
            Fields.Set(c, (string)fields[i], fields[i + 1]);
        }
        return c;
    }

    /// <summary>A child of parent named after T, holding T with the given fields.</summary>
    public static T Part<T>(GameObject parent, params object[] fields) where T : Component
    {
        // The child is named after the type, which is how paths such as Manager/GachaManager come
        // about.
        return Add<T>(Obj(typeof(T).Name, parent), fields);
    }

    /// <summary>go made inactive, as saved so in the scene.</summary>
    public static GameObject Off(GameObject go)
    {
        // Once inactive, the object cannot be found by Host's Find, so no command can reach it,
        // and show skips it.
        go.SetActive(false);
        return go;
    }

    /// <summary>"Main Camera", tagged MainCamera.</summary>
    public static GameObject MainCamera()
    {
        GameObject go = Obj("Main Camera", null, 0, 1, -10);
        // Camera.main finds a camera by this tag.
        go.tag = "MainCamera";
        go.AddComponent<Camera>();
        return go;
    }

    /// <summary>The coin counter, Canvas/Coin with its Text.</summary>
    public static CoinManager Coin(GameObject canvas)
    {
        // The counter sits at 250, 600 in the canvas, and its child Text, at Canvas/Coin/Text,
        // becomes CoinManager's _coinText.
        GameObject go = Image("Coin", canvas, 250, 600);
        return Add<CoinManager>(go, "_coinText", Text("Text", go));
    }

    static GameObject Place(GameObject go, GameObject parent, float x, float y, float z)
    {
        if (parent != null)
        {
            // The parent is set first so that the position written next is relative to it; setting
            // the parent keeps the world position, which the next line then overwrites.
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }
}
