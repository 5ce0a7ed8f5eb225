// The start: Unity would load the scenes and send the messages; this does that part and no more.
// It registers the two scenes, loads scene 0, runs frames of 1/60 s and reads the user's actions from
// standard input, one a line; after each it prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Start(args.Contains("--android"));
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line);
            try
            {
                switch (words[0])
                {
                    case "press": Press(words[1], words[2], words.Length > 3 ? int.Parse(words[3]) : (int?)null); break;
                    case "tap": Tap(); break;
                    case "swipe": Swipe(words[1] == "up"); break;
                    case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    default: throw new ArgumentException("actions: press OBJECT METHOD [NUMBER], tap, swipe up|down, wait SECONDS");
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                Console.WriteLine(e.Message);
                continue;
            }
            Show();
        }
    }

    /// <summary>A new start: registers the scenes and loads scene 0, as the player does at launch.</summary>
    public static void Start(bool android = false)
    {
        Engine.Reset();
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>A button: calls the method on a component of the active object of that name.</summary>
    public static void Press(string objectName, string method, int? number = null)
    {
        GameObject target = Engine.Active().FirstOrDefault(g => g.name == objectName);
        MethodInfo m = null;
        Component component = target?.GetComponents<MonoBehaviour>().FirstOrDefault(c => (m = c.GetType().GetMethod(method)) != null);
        if (component == null) throw new ArgumentException("no active " + objectName + " with " + method);
        m.Invoke(component, number is int n ? new object[] { n } : null);
        // The click's frame, then the frame that the screen shows (a scene loaded by the click has started).
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>A touch in the middle of the screen: down one frame, up the next.</summary>
    public static void Tap()
    {
        var middle = new Vector2(Screen.width / 2, Screen.height / 2);
        Input.Set(middle, true, false, new Touch { position = middle, phase = TouchPhase.Began });
        Engine.Frame();
        Input.Set(middle, false, true, new Touch { position = middle, phase = TouchPhase.Ended });
        Engine.Frame();
        Input.Set(middle, false, false);
    }

    /// <summary>A finger moving up or down across the middle of the screen.</summary>
    public static void Swipe(bool up)
    {
        var at = new Vector2(Screen.width / 2, Screen.height / 2);
        Input.Set(at, true, false, new Touch { position = at, phase = TouchPhase.Began });
        Engine.Frame();
        for (int i = 0; i < 10; i++)
        {
            at.y += up ? 40 : -40;
            Input.Set(at, false, false, new Touch { position = at, phase = TouchPhase.Moved });
            Engine.Frame();
        }
        Input.Set(at, false, true, new Touch { position = at, phase = TouchPhase.Ended });
        Engine.Frame();
        Input.Set(at, false, false);
    }

    public static void Wait(float seconds) => Engine.Run(seconds);

    /// <summary>What the screen shows: the active panels, the gymnast and each shown text.</summary>
    public static void Show()
    {
        var shown = Engine.Active();
        Console.WriteLine("Panels: " + string.Join(", ", shown.Where(g => g.name.EndsWith("Panel")).Select(g => g.name)));
        foreach (GameObject g in shown.Where(g => g.tag == "Player"))
        {
            Console.WriteLine($"Gymnast: {g.transform.position} {(g.transform.parent == null ? "flying" : "hanging")}");
            Console.WriteLine("Ahead: " + string.Join(", ", shown.Where(o => o != g && o.transform.parent?.gameObject != g && o.GetComponent<Collider2D>() != null
                && Math.Abs(o.transform.position.x - g.transform.position.x) < 20).Select(o => o.tag + " " + (Vector2)o.transform.position)));
        }
        Console.WriteLine("Outlined: " + string.Join(", ", shown.Where(g => g.GetComponent<Outline>()?.enabled == true).Select(g => g.name)));
        foreach (GameObject g in shown)
        {
            string name = g.transform.parent?.name == "Canvas" || g.transform.parent == null ? g.name : g.transform.parent.name + "/" + g.name;
            if (g.GetComponent<Text>() is Text t && t.text != "") Console.WriteLine($"  {name}: {t.text}");
            if (g.GetComponent<Image>()?.sprite is Sprite s) Console.WriteLine($"  {name}: [{s.name}]");
        }
    }
}
