// The console host: does Unity's part for one scene on the engine stand-in in stubs/, feeding it the
// player's taps, keys, buttons and frames read from standard input (see README.md).
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
    public const float FrameTime = 1 / 30f;

    public static void Main(string[] args)
    {
        int prefsAt = Array.IndexOf(args, "--prefs");
        string prefs = prefsAt >= 0 ? args[prefsAt + 1] : null;
        if (prefs != null && System.IO.File.Exists(prefs))
            PlayerPrefs.Load(prefs);
        Start(args.Where((a, i) => prefsAt < 0 || (i != prefsAt && i != prefsAt + 1)).DefaultIfEmpty("intro").First());
        string line;
        while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
        if (prefs != null)
            PlayerPrefs.Save(prefs);
    }

    public static void Start(string scene)
    {
        Scenes.Register();
        PlayerLoop.Load(scene);
        PlayerLoop.Frame(FrameTime);
    }

    public static void Command(string line)
    {
        string[] words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        switch (words.FirstOrDefault())
        {
            case "click":
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
                Input.mouseHeld = true;
                PlayerLoop.Frame(FrameTime);
                Input.mouseHeld = false;
                PlayerLoop.Frame(FrameTime);
                break;
            case "down":
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
                Input.mouseHeld = true;
                PlayerLoop.Frame(FrameTime);
                break;
            case "up":
                Input.mouseHeld = false;
                PlayerLoop.Frame(FrameTime);
                break;
            case "key":
                Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                PlayerLoop.Frame(FrameTime);
                break;
            case "wait":
                for (int frame = 0; frame < Math.Round(float.Parse(words[1]) / FrameTime); frame++)
                    PlayerLoop.Frame(FrameTime);
                break;
            case "button":
                Button(words[1], words[2], words.Skip(3).FirstOrDefault());
                PlayerLoop.Frame(FrameTime);
                break;
            case "pause":
                PlayerLoop.Pause(true);
                break;
            case "resume":
                PlayerLoop.Pause(false);
                PlayerLoop.Frame(FrameTime);
                break;
            case "show":
                Console.WriteLine("camera at " + Camera.main.transform.position);
                foreach (GameObject root in PlayerLoop.Objects.Where(o => o.transform.parent == null))
                    Show(root.transform, 0);
                Console.WriteLine("sounds: " + string.Join(", ", AudioSource.played));
                AudioSource.played.Clear();
                break;
            case "quit":
                PlayerLoop.quit = true;
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // What a UI button's OnClick does: calls a public method of a script on the named active object.
    static void Button(string objectName, string methodName, string argument)
    {
        GameObject target = GameObject.Find(objectName);
        MonoBehaviour script = target == null ? null : target.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(methodName) != null);
        if (script == null)
        {
            Console.WriteLine("no active object " + objectName + " with " + methodName);
            return;
        }
        MethodInfo method = script.GetType().GetMethod(methodName);
        ParameterInfo[] parameters = method.GetParameters();
        try
        {
            method.Invoke(script, parameters.Length == 0 ? null : new[] { Convert.ChangeType(argument, parameters[0].ParameterType) });
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    // The screen pixel that hits an object's collider.
    public static string ClickPoint(GameObject target)
    {
        Vector3 pixel = Camera.main.WorldToScreenPoint(target.transform.position + (Vector3)target.GetComponent<BoxCollider2D>().offset);
        return Math.Round(pixel.x) + " " + Math.Round(pixel.y);
    }

    static void Show(Transform shown, int depth)
    {
        if (!shown.gameObject.activeSelf)
            return;
        string line = new string(' ', 2 * depth) + shown.name;
        UnityEngine.UI.Text text = shown.GetComponent<UnityEngine.UI.Text>();
        TextMesh mesh = shown.GetComponent<TextMesh>();
        Animator animator = shown.GetComponent<Animator>();
        BoxCollider2D box = shown.GetComponent<BoxCollider2D>();
        if (text != null || mesh != null)
            line += " \"" + (text != null ? text.text : mesh.text) + "\"";
        if (animator != null && animator.lastTrigger != null)
            line += " [" + animator.lastTrigger + "]";
        if (box != null && box.enabled)
            line += " click " + ClickPoint(shown.gameObject);
        Console.WriteLine(line);
        for (int i = 0; i < shown.childCount; i++)
            Show(shown.GetChild(i), depth + 1);
    }
}
