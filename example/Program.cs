// The host: starts the game on its menu, runs the player loop and turns one command a line into a
// player's clicks, touches and driving (the commands are in the README). Arguments may name the
// system language and the platform, e.g. "Turkish" or "LinuxPlayer".
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

/// <summary>
/// Reads standard input one line at a time, splits each line into words and runs it as a command.
/// Fixed words drive frames, keys, axes, the car and collisions. Any other word of the form
/// "Type.Member" is looked up by reflection over the loaded types.
/// </summary>
public static class Program
{
    /// <summary>
    /// Every type in the game's assembly and in UnityEngine's assembly, searched by simple name in
    /// Targets. Where two types share a name, the first one listed wins.
    /// </summary>
    static readonly Type[] types = typeof(EventCaller).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).ToArray();
    /// <summary>
    /// Set by the "quit" command or by Application.quitting; Main checks it before it reads each
    /// next line.
    /// </summary>
    static bool quit;
    /// <summary>
    /// The key pressed by the last "key" command. It is released after the first frame of the next
    /// "frames" run, so the key counts as down for exactly one frame. "frames 0" leaves it held.
    /// </summary>
    static KeyCode? held;

    public static void Main(string[] args)
    {
        foreach (string a in args)
        {
            // Each argument is tried as both enums, and one that parses as neither is ignored.
            // Enum.TryParse also accepts numeric strings, so "1" sets both the language and the
            // platform.
            if (Enum.TryParse(a, out SystemLanguage language)) Application.systemLanguage = language;
            if (Enum.TryParse(a, out RuntimePlatform platform)) Application.platform = platform;
        }
        Application.quitting += () => quit = true;
        // Hooked before LoadScene so that the Menu build runs on this load's sceneLoaded event.
        Scenes.Hook();
        SceneManager.LoadScene("Menu");
        // One frame runs before the first report, so the menu's components have had their first
        // update when Show prints.
        PlayerLoop.Frame();
        Show();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                // RemoveEmptyEntries drops the empty words that doubled spaces would make. A blank
                // line yields an empty array, which Run ignores.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // Reflective calls wrap the game's exceptions in an outer exception, so the inner
                // message is printed when there is one. The loop then goes on with the next line.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    public static void Run(string[] w)
    {
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "quit":
                quit = true;
                break;
            case "frames":
                // int.Parse(w[1]) is read again on every pass. A missing count throws and is
                // reported by Main.
                for (int i = 0; i < int.Parse(w[1]); i++)
                {
                    PlayerLoop.Frame();
                    if (held != null) Input.SetKey(held.Value, false);
                    held = null;
                }
                break;
            case "key":
                held = Enum.Parse<KeyCode>(w[1]);
                Input.SetKey(held.Value, true);
                break;
            case "axis":
                // The words between the command and the last word form the axis name, which may
                // hold spaces. For example, "axis Mouse X 0.5" sets "Mouse X" to 0.5. The
                // invariant culture makes "0.5" parse even under a Turkish system language.
                Input.SetAxis(string.Join(" ", w[1..^1]), float.Parse(w[^1], CultureInfo.InvariantCulture));
                break;
            case "car":
                Car().transform.position = Vec(w);
                // Velocity is zeroed after the move so the teleported car does not carry its old
                // speed.
                Car().GetComponent<Rigidbody>().velocity = Vector3.zero;
                break;
            case "speed":
                Car().GetComponent<Rigidbody>().velocity = Vec(w);
                break;
            case "hit":
                // The first object gets OnCollisionEnter with a Collision built from the second
                // object.
                Find(w[1]).SendMessage("OnCollisionEnter", new Collision(Find(w[2])));
                break;
            case "enter":
            case "stay":
            case "exit":
                // As in Unity, no message while either collider is missing or disabled.
                Collider a = Find(w[1]).GetComponent<Collider>(), b = Find(w[2]).GetComponent<Collider>();
                // The message name comes from the command word, so "stay" becomes "OnTriggerStay".
                // The second collider is the argument.
                if (a != null && a.enabled && b != null && b.enabled) a.gameObject.SendMessage("OnTrigger" + char.ToUpper(w[0][0]) + w[0][1..], b);
                break;
            case "show":
                Show();
                break;
            case "get":
                // The first segment names a type or an active object, the second names a member,
                // and any further segments are read in turn. For example, "get Timerkr.sure"
                // prints the timer.
                string[] path = w[1].Split('.');
                (Type type, object target) = Targets(path[0]).FirstOrDefault(t => Member(t.type, path[1]) != null);
                if (type == null) throw new Exception("no member " + w[1]);
                object value = Value(Member(type, path[1]), target);
                // Each further segment is looked up on the runtime type of the previous value, so
                // a null partway down the path throws.
                foreach (string p in path.Skip(2)) value = Value(Member(value.GetType(), p), value);
                Console.WriteLine(Format(value));
                break;
            default:
                Call(w);
                break;
        }
    }

    static GameObject Car() => CarSpawner.currcar != null ? CarSpawner.currcar : throw new Exception("no car in this scene");
    static Vector3 Vec(string[] w) => new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture));
    /// <summary>
    /// GameObject.Find only finds active objects, so a hidden object is reported as missing.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new Exception("no active object " + name);

    // A type's active component (null where only its statics are wanted), or the components of an
    // active object of that name.
    static (Type type, object target)[] Targets(string name)
    {
        // A type name takes priority. Only when no type has this name is it looked up as an object
        // name.
        Type t = types.FirstOrDefault(x => x.Name == name);
        if (t == null) return Find(name).GetComponents<Component>().Select(c => (c.GetType(), (object)c)).ToArray();
        // The target is the first component found that is an instance of the type, subclasses
        // included, or null when none exists.
        return new[] { (t, (object)UnityEngine.Object.FindObjectsOfType<Component>().FirstOrDefault(t.IsInstanceOfType)) };
    }

    /// <summary>
    /// Only fields and properties qualify, and the first match is taken.
    /// </summary>
    static MemberInfo Member(Type t, string name) => t.GetMember(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).FirstOrDefault(m => m is FieldInfo || m is PropertyInfo);
    static object Value(MemberInfo m, object target) => m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);

    // Calls a public method as the UI would: a click on a toggle only flips it, and its listener calls
    // the handler; one behind a hidden or disabled element can't be clicked.
    static void Call(string[] w)
    {
        int dot = w[0].IndexOf('.');
        if (dot < 0) throw new Exception("unknown command " + w[0]);
        // The whole line is tried first, so an element registered with its arguments, such as
        // "EventCaller.sensorcs 1", matches before the bare method name does.
        if (Scenes.ui.TryGetValue(string.Join(" ", w), out Selectable s) || Scenes.ui.TryGetValue(w[0], out s))
        {
            if (!s.gameObject.activeInHierarchy || !s.interactable) throw new Exception(s.gameObject.name + " can't be clicked now");
            if (s is Toggle toggle)
            {
                // The toggle's listener calls the handler, so the method is not invoked again
                // here.
                toggle.isOn = !toggle.isOn;
                return;
            }
        }
        foreach ((Type type, object target) in Targets(w[0][..dot]))
        {
            MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(x => x.Name == w[0][(dot + 1)..] && x.GetParameters().Length == w.Length - 1 && (x.IsStatic || target != null));
            if (m == null) continue;
            object[] args = m.GetParameters().Select((p, i) => Arg(w[i + 1], p.ParameterType)).ToArray();
            object result = m.Invoke(m.IsStatic ? null : target, args);
            // Only a non-void result is printed.
            if (m.ReturnType != typeof(void)) Console.WriteLine(Format(result));
            return;
        }
        throw new Exception("no active " + w[0] + " with " + (w.Length - 1) + " arguments");
    }

    static object Arg(string s, Type t)
    {
        if (t == typeof(Transform)) return Find(s).transform;
        if (t == typeof(GameObject)) return Find(s);
        // Any other parameter type is converted from the word with the invariant culture; for
        // example, "3" becomes 3 for an int.
        return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    static string Format(object v)
    {
        // Strings are tested before IEnumerable because a string is itself enumerable as
        // characters.
        if (v is string s) return s;
        if (v is IEnumerable list) return string.Join(" ", list.Cast<object>().Select(Format));
        // Components print their object's name. The Unity null comparison also reports a destroyed
        // component as "null".
        if (v is Component c) return c == null ? "null" : c.gameObject.name;
        if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
        // The invariant culture keeps the decimal point a dot in output.
        return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    // What the player sees: the scene, active texts, toggles, disabled buttons, sliders, car, camera.
    public static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // Texts with empty strings are skipped.
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text != "")) Console.WriteLine("text " + t.gameObject.name + ": " + t.text);
        foreach (Toggle t in UnityEngine.Object.FindObjectsOfType<Toggle>()) Console.WriteLine("toggle " + t.gameObject.name + ": " + (t.isOn ? "on" : "off"));
        // Only non-interactable buttons are listed, so a button that goes unmentioned can be
        // clicked.
        foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>().Where(b => !b.interactable)) Console.WriteLine("button " + b.gameObject.name + ": not interactable");
        foreach (Slider b in UnityEngine.Object.FindObjectsOfType<Slider>()) Console.WriteLine("slider " + b.gameObject.name + ": " + Format(b.value));
        if (CarSpawner.currcar != null) Console.WriteLine("car " + Pose(CarSpawner.currcar.transform));
        // The game-scene camdegisim is preferred; otherwise the menu's HandHeldCam is reported.
        Component cam = UnityEngine.Object.FindObjectOfType<camdegisim>() ?? (Component)UnityEngine.Object.FindObjectOfType<HandHeldCam>();
        if (cam != null) Console.WriteLine("camera " + Pose(cam.transform));
    }

    static string Pose(Transform t) => t.gameObject.name + " at " + t.position + " turned " + t.eulerAngles;
}
