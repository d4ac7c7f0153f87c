// The start: plays the engine's part for this game. Registers the scenes, loads scene 0, and runs frames only inside
// `wait`, reading typed commands from standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        Scenes.Register();
        Scenes.Start(args.FirstOrDefault());
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try { Console.Write(Run(line)); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.Error.WriteLine("bad command: " + line + " (" + e.Message + ")");
            }
            if (line.Trim() == "quit") break;
        }
        PlayerPrefs.Save();
        return 0;
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Carries out one typed command and returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return "";
        switch (a[0])
        {
            case "wait": Engine.Run(F(a[1])); break;
            case "send": return Send(a[1], a[2], a.Length > 3 ? string.Join(" ", a.Skip(3)) : null);
            case "key":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
                Input.SetKey(key, true);
                Engine.Run(a.Length > 2 ? F(a[2]) : Engine.FrameTime);
                Input.SetKey(key, false);
                break;
            case "tap":
                Input.SetKey(KeyCode.Mouse0, true);
                Engine.Step();
                Input.SetKey(KeyCode.Mouse0, false);
                break;
            case "tilt": Input.acceleration = new Vector3(F(a[1]), 0, 0); break;
            case "drag":
                Vector3 from = new Vector3(F(a[1]), F(a[2]), 0), to = new Vector3(F(a[3]), F(a[4]), 0);
                int frames = Math.Max(1, (int)Math.Round(F(a[5]) / Engine.FrameTime));
                Input.mousePosition = from;
                Input.SetKey(KeyCode.Mouse0, true);
                for (int i = 1; i <= frames; i++)
                {
                    Engine.Step();
                    Input.mousePosition = from + (to - from) * ((float)i / frames);
                }
                Input.SetKey(KeyCode.Mouse0, false);
                Engine.Step();
                break;
            case "show": return Show();
            case "quit": break;
            default: return "unknown command: " + a[0] + "\n";
        }
        return "";
    }

    /// <summary>What a button, an event trigger or an animation event does: calls the method on the script of that type, or on the scripts of the object of that name.</summary>
    public static string Send(string target, string method, string arg)
    {
        object[] args = arg == null ? null : new object[] { arg };
        var scripts = Engine.AllObjects().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.GetType().Name == target)
            .OrderByDescending(b => b.gameObject.activeInHierarchy).Take(1).ToList();
        if (scripts.Count == 0)
            scripts = Engine.AllObjects().Where(g => g.name == target).OrderByDescending(g => g.activeInHierarchy).Take(1)
                .SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => Engine.HasMethod(b, method)).ToList();
        if (scripts.Count == 0) return "no script " + target + " with " + method + "\n";
        foreach (MonoBehaviour b in scripts) Engine.Call(b, method, args);
        return "";
    }

    /// <summary>The active scene, then each active Text that shows something, with its path.</summary>
    public static string Show()
    {
        var w = new StringWriter();
        w.WriteLine("scene " + Engine.ActiveSceneIndex + " " + Engine.ActiveSceneName);
        foreach (GameObject g in Engine.AllObjects().Where(g => g.activeInHierarchy))
            foreach (Text t in g.GetComponents<Text>())
                if (t.enabled && !string.IsNullOrEmpty(t.text)) w.WriteLine("  " + Engine.PathOf(g) + ": " + t.text.Replace("\n", "\\n"));
        return w.ToString();
    }
}
