// The engine's part: builds the scenes in code, feeds the input read from standard input and prints a status line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    private const float DeltaTime = 1 / 60f;

    // The mixer is an asset and outlives the scenes; the others belong to the current scene.
    public static AudioMixer mixer;
    public static Dropdown dropdown;
    public static Text accuracyText;

    public static void Main()
    {
        Start();
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Act(line);
            Console.WriteLine(Status());
        }
    }

    // Launches the game: an 800x600 window on a monitor that lists 800x600 at two refresh rates.
    public static void Start()
    {
        Screen.SetResolution(800, 600, false);
        Screen.resolutions = new[] { Mode(800, 600, 60), Mode(800, 600, 75), Mode(1024, 768, 60), Mode(1280, 720, 60) };
        Input.touches = new Touch[0];
        Input.SetMouseButton(false);
        Application.isPlaying = true;
        mixer = new AudioMixer();
        SceneManager.sceneBuilder = name => { if (name == "MainMenu") MainMenu(); else Combat(); };
        SceneManager.LoadScene("MainMenu");
        // One frame loads the scene, the next starts it.
        Engine.Frame(0);
        Engine.Frame(0);
    }

    // One line of input: "x,y x,y ...", "touch x,y x,y ..." or "select N".
    public static void Act(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (words[0] == "select")
        {
            // A frame passes first, so that a scene loaded by the last line has started.
            Engine.Frame(DeltaTime);
            if (dropdown != null)
                dropdown.value = int.Parse(words[1]);
            return;
        }
        bool touch = words[0] == "touch";
        Press(touch ? words.Skip(1).ToArray() : words, touch);
        Release();
    }

    // The button (or finger) goes down at the first point, one frame a point.
    public static void Press(string[] points, bool touch)
    {
        for (int i = 0; i < points.Length && Application.isPlaying; i++)
        {
            string[] xy = points[i].Split(',');
            Vector2 position = new Vector2(float.Parse(xy[0]), float.Parse(xy[1]));
            Input.SetMouseButton(!touch);
            if (touch)
                Input.touches = new[] { new Touch { phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved, position = position } };
            else
                Input.mousePosition = position;
            Engine.Frame(DeltaTime);
        }
    }

    public static void Release()
    {
        Input.SetMouseButton(false);
        Input.touches = new Touch[0];
        Engine.Frame(DeltaTime);
    }

    public static string Status()
    {
        mixer.GetFloat("volume", out float volume);
        return "scene=" + SceneManager.GetActiveScene().name
            + " draw=" + MouseDrawing.Instance.getDrawState() + " mouse=" + MouseDrawing.Instance.getMouseState()
            + (GameStateManager.Instance != null ? " paused=" + GameStateManager.Instance.paused : "")
            + " level=" + CombatAI.gameLevel + " volume=" + volume
            + " screen=" + Screen.width + "x" + Screen.height + " fullScreen=" + Screen.fullScreen
            + (accuracyText != null ? " " + accuracyText.text : "");
    }

    private static Resolution Mode(int width, int height, int refreshRate) =>
        new Resolution { width = width, height = height, refreshRate = refreshRate };

    // Sets private fields as the inspector does: name, value, name, value, ...
    private static T Set<T>(T target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
        return target;
    }

    private static GameObject Make(string name, string layer = "Default", string tag = "Untagged") =>
        new GameObject(name) { layer = LayerMask.NameToLayer(layer), tag = tag };

    // Camera, input object and SceneManagement, in every scene.
    private static void Common()
    {
        Make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        GameObject input = Make("Input");
        Set(input.AddComponent<MouseDrawing>(), "timeBetweenPoints", 0.01f, "minDistanceBetweenPoints", 0.1f);
        input.AddComponent<DrawClick>();
        Make("SceneManagement").AddComponent<SceneManagement>();
    }

    // A square world button, its lower left corner at (x, y) in world units.
    private static GameObject Button(string name, string layer, float x, float y, float size)
    {
        GameObject button = Make(name, layer);
        button.AddComponent<PolygonCollider2D>().SetPath(0, new[] { new Vector2(x, y), new Vector2(x + size, y), new Vector2(x + size, y + size), new Vector2(x, y + size) });
        return button;
    }

    // A 40x40 UI toggle, its lower left corner at (x, y) in screen pixels.
    private static Toggle UiToggle(string name, float x, float y, string tag = "Untagged")
    {
        GameObject toggle = Make(name, "Clickable", tag);
        toggle.AddComponent<RectTransform>().rect = new Rect(x, y, 40, 40);
        return toggle.AddComponent<ToggleUserInteractable>().GetComponent<Toggle>();
    }

    private static LineRenderer Outline(params float[] xy)
    {
        LineRenderer line = Make("Outline").AddComponent<LineRenderer>();
        line.positionCount = xy.Length / 2;
        for (int i = 0; i < line.positionCount; i++)
            line.SetPosition(i, new Vector3(xy[2 * i], xy[2 * i + 1]));
        return line;
    }

    private static void MainMenu()
    {
        Common();
        Set(Button("Start", "Clickable", -1, 1, 2).AddComponent<SceneUserInteractable>(), "scene", "Combat");
        Button("Quit", "Clickable", -1, -3, 2).AddComponent<QuitUserInteractable>();
        UiToggle("Level 1", 20, 500, "LevelSelect").gameObject.AddComponent<Text>().text = "1";
        UiToggle("Level 2", 80, 500, "LevelSelect").gameObject.AddComponent<Text>().text = "2";

        SettingsMenu settings = Make("Settings").AddComponent<SettingsMenu>();
        settings.audioMixer = mixer;
        string[] volumes = { "Volume_0", "Volume_25", "Volume_50", "Volume_75", "Volume_100" };
        settings.toggles = volumes.Select((tag, i) => UiToggle(tag, 20 + 60 * i, 20, tag)).ToArray();
        foreach (Toggle toggle in settings.toggles)
            toggle.onValueChanged.AddListener(on => settings.setVolume(toggle.gameObject));
        UiToggle("Fullscreen", 740, 20).onValueChanged.AddListener(settings.SetFullScreen);

        ResolutionFinder finder = Make("Resolution").AddComponent<ResolutionFinder>();
        finder.dropdownMenu = dropdown = finder.gameObject.AddComponent<Dropdown>();
    }

    private static void Combat()
    {
        Common();
        GameObject outlineLayer = Make("DrawingAccuracy", "Outline");
        Set(outlineLayer.AddComponent<DrawingAccuracy>(), "accuracy", new[] { 0.25f, 0.5f, 0.75f }, "accuracyText", accuracyText = outlineLayer.AddComponent<Text>());
        LineRenderer[] outlines =
        {
            Outline(-2, -2, 0, -2, 2, -2, 2, 0, 2, 2, 0, 2, -2, 2, -2, 0),
            Outline(0, 2, 1, 1, 2, 0, 1, -1, 0, -2, -1, -1, -2, 0, -1, 1),
        };
        Set(Make("CombatAI").AddComponent<CombatAI>(), "outlines", outlines, "enemyHealth", 100f, "enemyHit", 10f,
            "playerHealth", 100f, "damage", 50f, "menuScene", "MainMenu");

        GameObject resume = Button("Resume", "ClickablePause", 5, 1, 1);
        resume.AddComponent<PauseUserInteractable>();
        Set(Make("GameStateManager").AddComponent<GameStateManager>(), "pauseMenu", resume);
        Button("Pause", "Clickable", 5, 3, 1).AddComponent<PauseButtonUserInteractable>();
        Button("Card", "Clickable", -6, -4, 2).AddComponent<CardUserInteractable>();
    }
}
