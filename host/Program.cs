// The start: a console host that does the engine's part. It builds the scenes (Scenes.cs), runs
// frames and takes a player's commands from standard input, one a line.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Command loop for one play session: Main feeds each input line to Run, which runs it, applies any
/// scene load it caused and writes the prefs file, so the file matches the game after every
/// command.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start("playerprefs.txt");
        string line;
        // Ends at end of input or once a quit is requested, by the quit command or by
        // Application.Quit from a script.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Run(line);
        PlayerPrefs.Save();
    }

    /// <summary>A fresh start: prefs read from the file, the ads object made, MainMenu loaded.</summary>
    public static void Start(string prefsFile)
    {
        Engine.Reset(prefsFile);
        Scenes.Register();
        // Made before the first load: nothing is building yet, so AddComponent runs
        // CallingAdds.Awake at once. That puts this object in the kept set, so ApplyLoad removes
        // every other object but keeps this one in every scene.
        new GameObject("CallingAdds").AddComponent<CallingAdds>();
        Application.LoadLevel("MainMenu");
        // LoadLevel only records the request; ApplyLoad builds MainMenu, wakes its active scripts
        // and runs their Start.
        Engine.ApplyLoad();
    }

    /// <summary>
    /// Active objects sort first, because false orders before true, and OrderBy keeps scene order
    /// otherwise. An active object of the name wins over a hidden one, yet a hidden object can
    /// still be found.
    /// </summary>
    static GameObject Named(string name) =>
        Engine.Objects.OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == name)
        ?? throw new ArgumentException("no object named " + name);

    static Collider ColliderOf(string name) =>
        Named(name).GetComponent<Collider>() ?? throw new ArgumentException(name + " has no collider");

    public static void Run(string line)
    {
        // "enter Bus1 TicketSpot" gives w[0] "enter", arg "Bus1 TicketSpot" and pair ["Bus1",
        // "TicketSpot"]. A missing second name makes pair[1] throw IndexOutOfRangeException, which
        // is reported below.
        var w = line.Trim().Split(' ', 2);
        string arg = w.Length > 1 ? w[1].Trim() : "";
        var pair = arg.Split(' ', 2);
        try
        {
            switch (w[0])
            {
                case "load": Application.LoadLevel(arg); break;
                case "click": Click(arg.Split(' ')); break;
                case "enter": case "stay": case "exit":
                    Engine.Send(Named(pair[0]), "OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1), ColliderOf(pair[1].Trim()));
                    break;
                case "hit": Engine.Send(Named(pair[0]), "OnCollisionEnter", new Collision { collider = ColliderOf(pair[1].Trim()) }); break;
                case "key": Engine.PressKey(arg); break;
                case "wait":
                    // Seconds become whole frames of 0.02 s: "wait 0.5" runs 25 steps. A quit
                    // request stops the count early.
                    for (int i = (int)Math.Round(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture) / Engine.Frame); i > 0 && !Engine.QuitRequested; i--)
                        Engine.Step();
                    break;
                case "show": Show(Named(arg).transform, ""); break;
                case "prefs": PlayerPrefs.Save(); Console.Write(File.ReadAllText(Engine.PrefsFile)); break;
                case "quit": Engine.QuitRequested = true; break;
                case "": break;
                default: Console.WriteLine("commands: load, click, enter, stay, exit, hit, key, wait, show, prefs, quit"); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine(e.Message);
        }
        // Runs after every command, failed ones too, so a load asked for by the command or by a
        // script during it happens before the next line is read.
        Engine.ApplyLoad();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// a[0] is "Type.Method" and a[1], when given, is an integer argument. The first active object
    /// holding that script is the target. The parameter count must match because Engine.Call picks
    /// the method by the argument types.
    /// </summary>
    static void Click(string[] a)
    {
        var sm = a[0].Split('.');
        var type = typeof(GameplayScript).Assembly.GetType(sm[0]) ?? throw new ArgumentException("no script " + sm[0]);
        var target = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null)
            ?? throw new ArgumentException("no active " + sm[0] + " in " + Engine.SceneName);
        var method = target.GetType().GetMethod(sm[1]) ?? throw new ArgumentException(sm[0] + " has no public " + sm[1]);
        if (method.GetParameters().Length != a.Length - 1)
            throw new ArgumentException(a[0] + (method.GetParameters().Length == 0 ? " takes no number" : " needs a number"));
        if (a.Length > 1) Engine.Call(target, sm[1], int.Parse(a[1])); else Engine.Call(target, sm[1]);
    }

    /// <summary>
    /// Prints the object and its known components on one line, then its children depth first, two
    /// more spaces per level; pos is the world position.
    /// </summary>
    static void Show(Transform t, string indent)
    {
        var g = t.gameObject;
        string s = indent + g.name + (g.activeInHierarchy ? " active" : " inactive") + " tag=" + g.tag + " pos=" + t.position;
        var text = g.GetComponent<UnityEngine.UI.Text>();
        if (text != null) s += " text=\"" + text.text + "\"";
        var img = g.GetComponent<UnityEngine.UI.Image>();
        if (img != null) s += " image(" + (img.enabled ? "enabled" : "disabled") + ", fill " + img.fillAmount.ToString("0.##") + (img.sprite ? ", sprite " + img.sprite.name : "") + ")";
        var rb = g.GetComponent<Rigidbody>();
        if (rb != null) s += " rigidbody(" + (rb.isKinematic ? "kinematic" : "free") + ", velocity " + rb.velocity + ")";
        var audio = g.GetComponent<AudioSource>();
        if (audio != null) s += " audio(" + (audio.enabled ? "enabled, " : "disabled, ") + (audio.isPlaying ? "playing)" : "stopped)");
        var flare = g.GetComponent<LensFlare>();
        if (flare != null) s += flare.enabled ? " lens flare on" : " lens flare off";
        var animator = g.GetComponent<Animator>();
        if (animator != null) s += animator.enabled ? " animator on" : " animator off";
        var mesh = g.GetComponent<MeshRenderer>();
        if (mesh != null) s += " material " + (mesh.material ? mesh.material.name : "none");
        var col = g.GetComponent<Collider>();
        if (col != null) s += col.enabled ? " collider on" : " collider off";
        Console.WriteLine(s);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }
}
