// The example host: it does Unity's part. It builds the first scene and runs it, then reads one command
// a line from standard input: click Type.Method, key K, wait SECONDS, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    const float FrameSeconds = 1f / 30;

    static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Builds the first scene and runs its first frame, which asks for MainMenu.</summary>
    public static void Start()
    {
        Load("First");
        Frame();
    }

    /// <summary>Drops the old scene's objects and builds the named one.</summary>
    public static void Load(string scene)
    {
        Engine.NewScene();
        Scenes.Build(scene);
        Console.WriteLine("Scene loaded: " + scene);
        Engine.Begin();
    }

    static void Frame()
    {
        Engine.Frame(FrameSeconds);
        if (Engine.PendingScene != null)
            Load(Engine.PendingScene);
    }

    /// <summary>One command; a bad one says so and the host goes on.</summary>
    public static void Run(string line)
    {
        try
        {
            Execute(line);
        }
        catch (Exception e)
        {
            Console.WriteLine("Error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
    }

    public static void Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "click": Click(argument); break;
            case "key": Engine.Press(Enum.Parse<KeyCode>(argument, true)); break;
            case "wait":
                for (int frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / FrameSeconds); frames > 0; frames--)
                    Frame();
                break;
            case "show": Console.Write(Show()); break;
            default: throw new ArgumentException("unknown command '" + line.Trim() + "' (click Type.Method, key K, wait SECONDS, show)");
        }
    }

    /// <summary>The first component of that type in the scene, on an active object if there is one.</summary>
    public static T Find<T>() where T : Component => (T)Find(typeof(T));

    static Component Find(Type type) =>
        Engine.Objects.Select(o => o.GetComponent(type)).Where(c => c != null).OrderBy(c => !c.gameObject.activeInHierarchy).FirstOrDefault();

    /// <summary>Calls the public method on the live component of that type, as the scene's button would.</summary>
    static void Click(string target)
    {
        string[] parts = target.Split('.');
        Type type = parts.Length == 2 ? typeof(CanvasPanelHandler).Assembly.GetType(parts[0]) : null;
        MethodInfo method = type?.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
        Component component = type == null ? null : Find(type);
        if (method == null || component == null)
            throw new ArgumentException("nothing to click: " + target);
        method.Invoke(component, null);
    }

    /// <summary>The active objects as an indented tree, each with what a player would see of it.</summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null))
            Show(root, 0, screen);
        return screen.ToString();
    }

    static void Show(GameObject obj, int depth, StringBuilder screen)
    {
        if (!obj.activeSelf) return;
        screen.Append(new string(' ', 2 * depth)).Append(obj.name);
        Vector3 position = obj.transform.localPosition;
        if (position.x != 0 || position.y != 0 || position.z != 0) screen.Append(" at " + position);
        string text = obj.GetComponent<Text>()?.text ?? obj.GetComponent<TextMesh>()?.text ?? obj.GetComponent<GUIText>()?.text;
        if (text != null) screen.Append(" text \"" + text.Replace("\n", "\\n") + "\"");
        Image image = obj.GetComponent<Image>();
        if (image) screen.Append($" image{(image.sprite ? " " + image.sprite.name : "")} fill {image.fillAmount:0.##} alpha {image.color.a:0.##}");
        CanvasGroup group = obj.GetComponent<CanvasGroup>();
        if (group) screen.Append($" alpha {group.alpha:0.##}");
        Animation animation = obj.GetComponent<Animation>();
        if (animation && animation.lastPlayed != null) screen.Append(" playing " + animation.lastPlayed);
        MeshRenderer mesh = obj.GetComponent<MeshRenderer>();
        if (mesh) screen.Append(" colour " + mesh.material.color);
        screen.AppendLine();
        foreach (Transform child in obj.transform)
            Show(child.gameObject, depth + 1, screen);
    }
}
