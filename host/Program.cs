// The start: plays the engine's part. It points the engine at data/, builds the first scene's objects and runs
// frames, reading the user's part from standard input or a file, one command a line:
//   frames N | key NAME | click PATH | type PATH TEXT | mouse X Y | pad … (host/Pads.cs) | net off|on | show | quit
// and, in the level tool (--tool), the level editor's part: select PATH | tool translate|rotate|scale | drag PATH X Y
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string persistent = "persistent";
        string script = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--persistent" && i + 1 < args.Length) persistent = args[++i];
            else if (args[i] == "--tool") ALRALIA10_Gizmos.GizmoEditorBase.UseGizmos = true; // the level tool: objects show their gizmos
            // Switches (-name, saveFilename VALUE) are the engine's command line, which the game reads from the process's arguments.
            else if (args[i].StartsWith("-")) continue;
            else if (args[i] == "saveFilename" && i + 1 < args.Length) i++;
            else script = args[i];
        }
        Application.SetPaths("data", persistent);
        TextReader input = script != null ? new StreamReader(script) : Console.In;

        BuildFirstScene();
        Engine.Frame();

        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidOperationException)
            {
                Console.WriteLine("host: " + e.Message);
            }
        }
        Engine.Reset();
        return 0;
    }

    /// <summary>The first scene: its main camera (with its post-processing profile), and an object carrying the game's
    /// central manager, which starts everything else.</summary>
    public static void BuildFirstScene()
    {
        // The entry scene, loaded and active, under the name the game's code gives it.
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("StoryTellerEntry");
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile = ScriptableObject.CreateInstance<UnityEngine.PostProcessing.PostProcessingProfile>();
        new GameObject("GameManager").AddComponent<GameManager>();
    }

    public static void Run(string line)
    {
        string[] parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (parts[0])
        {
            case "frames":
                int count = int.Parse(parts[1]);
                for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame();
                break;
            case "key":
                Input.Press(Enum.Parse<KeyCode>(parts[1], true));
                Engine.Frame();
                Engine.Frame();
                break;
            case "click":
                Click(Find(parts[1]));
                Engine.Frame();
                break;
            case "type":
                Type(Find(parts[1]), parts.Length > 2 ? parts[2] : "");
                Engine.Frame();
                break;
            case "mouse":
                // The mouse moves there; the game's pointer follows it in 0.1 s.
                Input.SetMousePosition(new Vector3(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture), 0f));
                for (int i = 0; i < 6; i++) Engine.Frame();
                break;
            case "select":
                // The level editor selects a scene object (the one whose instance is at that path), bound to the editor
                // made for its class, and the client binds the handles to it.
                BRAROTOR.T_4B84CB26 selected = Find(parts[1]).GetComponent<RotaryHeart.Lib.ObjectPointer>()?.SceneObject ?? throw new ArgumentException(parts[1] + " is no scene object");
                if (selected.m_boundEditor == null)
                {
                    selected.CreateEditor(EditorFor(selected.GetType()));
                    selected.m_boundEditor.PostCreate();
                }
                PrototyperClient.s_instance.Select(selected.uniqueId);
                Engine.Frame();
                break;
            case "tool":
                // The level editor shows the handle of the tool picked: translate, rotate or scale.
                PrototyperClient client = PrototyperClient.s_instance;
                client.m_translateManipulator.gameObject.SetActive(parts[1] == "translate");
                client.m_rotateManipulator.gameObject.SetActive(parts[1] == "rotate");
                client.m_scaleManipulator.gameObject.SetActive(parts[1] == "scale");
                Engine.Frame();
                break;
            case "drag":
                // The level editor presses on a handle part at the pointer, drags it to X Y and releases it.
                var part = Find(parts[1]).GetComponent<T_AE266B44>() ?? throw new ArgumentException(parts[1] + " is no handle part");
                part.MouseDown();
                Run("mouse " + parts[2]);
                part.MouseDrag();
                part.MouseUp();
                Engine.Frame();
                break;
            case "pad":
                Pads.Run(parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? parts[2] : "");
                break;
            case "net":
                // The machine's connection to Steam's servers drops (off) or comes back (on).
                if (parts.Length > 1 && parts[1] == "off") Steamworks.SteamClient.DisconnectServers();
                else Steamworks.SteamClient.ConnectServers();
                Engine.Frame();
                break;
            case "show":
                foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject))
                    Show(root.transform, 0, false);
                if (Singleton<MouseInput>.Instance != null)
                    Console.WriteLine(FormattableString.Invariant($"pointer {Singleton<MouseInput>.Instance.GetMousePosition().x:0.##} {Singleton<MouseInput>.Instance.GetMousePosition().y:0.##}"));
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                throw new ArgumentException("unknown command " + parts[0]);
        }
    }

    /// <summary>The editor class made for a data class ([EditClass]), or for its nearest base that has one.</summary>
    private static Type EditorFor(Type data)
    {
        for (; data != null; data = data.BaseType)
            foreach (Type editor in typeof(GameManager).Assembly.GetTypes())
                if (editor.GetCustomAttribute<BRAROTOR.EditClassAttribute>()?.classToEdit == data) return editor;
        throw new ArgumentException("no editor for " + data);
    }

    private static GameObject Find(string path)
        => GameObject.Find(path.StartsWith("/") ? path : "/" + path) ?? throw new ArgumentException("nothing at " + path);

    /// <summary>A UI Button runs its onClick; anything else gets the OnClick message, as the UI camera sends it.</summary>
    private static void Click(GameObject target)
    {
        var button = target.GetComponent<UnityEngine.UI.Button>();
        if (button != null) button.onClick.Invoke();
        else target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Puts text into the first component of the object that has a settable text or value.</summary>
    private static void Type(GameObject target, string text)
    {
        foreach (Component c in target.GetComponents<Component>())
        {
            PropertyInfo p = TextMember(c, "value") ?? TextMember(c, "text");
            if (p != null) { p.SetValue(c, text); return; }
        }
        throw new ArgumentException(target.name + " takes no text");
    }

    private static PropertyInfo TextMember(Component c, string name)
    {
        PropertyInfo p = c.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
        return p != null && p.PropertyType == typeof(string) && p.CanWrite ? p : null;
    }

    /// <summary>Prints the active hierarchy, each object with its components, the text of each label that is not fully transparent, the name of each sprite and the value of
    /// each bar or slider on it, and where each object outside the UI stands; then where the game's pointer is.</summary>
    private static void Show(Transform t, int depth, bool ui)
    {
        ui |= t.GetComponent<UIRoot>() != null;
        if (!t.gameObject.activeSelf) return;
        Component[] components = t.GetComponents<Component>();
        string label = " [" + string.Join(", ", components.Skip(1).Select(c => c.GetType().Name)) + "]";
        foreach (Component c in components)
        {
            PropertyInfo p = c.GetType().GetProperty("text", BindingFlags.Public | BindingFlags.Instance);
            if (p != null && p.PropertyType == typeof(string) && (!(c is Behaviour b) || b.enabled) && !(c is UIRect r && r.alpha <= 0f))
                label += $" \"{p.GetValue(c)}\"";
            if (c is UISprite sprite && sprite.enabled && sprite.alpha > 0f && !string.IsNullOrEmpty(sprite.spriteName)) label += " <" + sprite.spriteName + ">";
            if (c is UIProgressBar bar) label += FormattableString.Invariant($" {bar.value:0.###}");
            // What is heard: the cue a sounding voice plays.
            if (c is CriAtomSource voice && voice.status == CriAtomSource.Status.Playing)
                label += $" cue \"{voice.cueName}\"";
            // What animates: the weight of each playing animation state.
            if (c is Animation a)
                label += string.Concat(a.Cast<AnimationState>().Where(s => s.enabled).Select(s => $" {s.name}={s.weight:0.00}"));
        }
        // Where each object outside the UI stands, and the main camera (where the screen's view is taken from).
        if ((!ui && t.position != Vector3.zero) || t.CompareTag("MainCamera"))
            label += FormattableString.Invariant($" at ({t.position.x:0.##}, {t.position.y:0.##}, {t.position.z:0.##})");
        Console.WriteLine(new string(' ', depth * 2) + t.name + label);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1, ui);
    }
}
