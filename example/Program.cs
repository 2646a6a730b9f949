// The example does the engine's part, and no more: it builds each of the four scenes in code when
// the stand-in asks for it, runs frames, takes typed commands and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code when the scene manager raises sceneRequested, drives frames
/// from typed commands, and reports what the screen would show. The static constructor subscribes
/// Build to scene requests. Start records a load of MainMenu and runs one frame, which applies that
/// request, builds the scene and starts its behaviours. After that, each command changes input or
/// calls a button handler, then runs frames. Status reads the live objects directly. soundNames
/// labels every source made by Sound for Status, and quit stops both the read loop and any frames
/// still to run.
/// </summary>
public static class Program
{
    /// <summary>
    /// Keyed by the source itself. Sound adds entries and nothing removes them, so sources from
    /// destroyed scenes stay in the map.
    /// </summary>
    private static readonly Dictionary<AudioSource, string> soundNames = new Dictionary<AudioSource, string>();
    /// <summary>
    /// Set only by Application.quitting. Start clears it, so a run can begin again after a quit
    /// button has been clicked.
    /// </summary>
    private static bool quit;

    /// <summary>
    /// Runs once, before Program is first used. From then on, every load applied at the end of a
    /// frame calls Build with that scene's name.
    /// </summary>
    static Program()
    {
        SceneManager.sceneRequested += Build;
        Application.quitting += () => quit = true;
    }

    /// <summary>
    /// Prints the status once at start, then one line per command: the error, or the status when
    /// the command succeeded. Ends at end of input or after a quit.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Contains("--handheld"));
        Console.WriteLine(Status());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line) ?? Status());
        }
    }

    /// <summary>
    /// Loads the main menu, as the engine does when the game starts.
    /// </summary>
    public static void Start(bool handheld)
    {
        quit = false;
        SystemInfo.deviceType = handheld ? DeviceType.Handheld : DeviceType.Desktop;
        // LoadScene only records a request. The frame applies it at its end, which builds the
        // scene and then calls Start on its new behaviours, so without this frame nothing exists
        // yet.
        SceneManager.LoadScene("MainMenu");
        Engine.RunFrame();
    }

    /// <summary>
    /// Carries out one typed command; returns the line that says what was wrong with it, or null.
    /// </summary>
    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        int frames = 1;
        // hold and tilt take three words (verb, key or tilt, frame count), the others two. For
        // example, "hold RightArrow 10" has three words and "key Escape" has two. An empty line
        // gives verb "" and zero words, so it is rejected here.
        if (words.Length != (verb == "hold" || verb == "tilt" ? 3 : 2))
            return "unknown command: " + line;
        // key and click take no count and keep frames at 1. A count of 0 or less passes this check
        // but runs no frames.
        if (verb != "key" && verb != "click" && !int.TryParse(words[words.Length - 1], out frames))
            return "not a number of frames: " + words[words.Length - 1];
        KeyCode key = default;
        if ((verb == "key" || verb == "hold") && !Enum.TryParse(words[1], out key))
            return "unknown key: " + words[1];
        switch (verb)
        {
            case "frames":
                break;
            case "key":
                // The press lasts one frame, because the frame clears pressed keys after Update.
                // The single frame run at the end consumes it.
                Input.PressKey(key);
                break;
            case "hold":
                Input.HoldKey(key, true);
                RunFrames(frames);
                Input.HoldKey(key, false);
                // Returns early, so "hold RightArrow 10" runs exactly 10 frames with the key down
                // and no extra frame.
                return null;
            case "tilt":
                // Parsed with the invariant culture, so "0.5" is read the same under any locale.
                // Only x is set, and it goes back to zero afterwards.
                if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float tilt))
                    return "not a tilt: " + words[1];
                Input.acceleration = new Vector3(tilt, 0, 0);
                RunFrames(frames);
                Input.acceleration = new Vector3(0, 0, 0);
                return null;
            case "click":
                // A handler must be a public parameterless instance method declared on the
                // behaviour's own class. Every matching behaviour on an active object is collected
                // before any is invoked.
                MonoBehaviour[] handlers = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => Handler(b, words[1]) != null).ToArray();
                if (handlers.Length == 0)
                    return "no on-screen button has the handler " + words[1];
                foreach (MonoBehaviour handler in handlers)
                {
                    // Runs before the frame below, so any scene loads the handler records are
                    // applied within that same frame.
                    Handler(handler, words[1]).Invoke(handler, null);
                }
                break;
            default:
                return "unknown command: " + line;
        }
        RunFrames(frames);
        return null;
    }

    private static MethodInfo Handler(MonoBehaviour behaviour, string name)
    {
        // Returns null when there is no such method, since inherited methods and overloads with
        // parameters are excluded.
        return behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
    }

    private static void RunFrames(int frames)
    {
        // Stops early if quitting was raised during a frame.
        for (int i = 0; i < frames && !quit; i++)
        {
            Engine.RunFrame();
        }
    }

    /// <summary>
    /// What the screen would show: scenes, screens, labels, sounds, and the run while the Game
    /// scene is loaded.
    /// </summary>
    public static string Status()
    {
        List<string> parts = new List<string>
        {
            "scenes: " + List(Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name)),
            "screens: " + List(GameObject.FindGameObjectsWithTag("Screen").Select(o => o.name)),
            "texts: " + List(UnityEngine.Object.FindObjectsOfType<Text>().Select(t => "\"" + t.text + "\" at " + t.transform.localPosition)),
            "playing: " + List(UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying).Select(s => soundNames[s]))
        };
        GameObject player = GameObject.Find("Player");
        // Player is found only while the Game scene's objects are alive, so the game parts are
        // added only then.
        if (player != null)
        {
            parts.Add("player: " + player.transform.position + " " + player.GetComponent<Renderer>().material.name);
            parts.Add("cameras: " + List(UnityEngine.Object.FindObjectsOfType<Camera>().Where(c => c.enabled).Select(c => c.gameObject.name)));
            parts.Add("light: " + UnityEngine.Object.FindObjectsOfType<Light>()[0].transform.eulerAngles);
            parts.Add("obstacles: " + GameObject.FindGameObjectsWithTag("Obstacle").Length);
            parts.Add("score items: " + GameObject.FindGameObjectsWithTag("ScoreCollectible").Length);
            parts.Add("health items: " + GameObject.FindGameObjectsWithTag("HealthCollectible").Length);
            // Two decimals, for example 0.04f prints "0.04".
            parts.Add("speed: " + StaticVariables.GetSpeed().ToString("F2", CultureInfo.InvariantCulture));
            parts.Add("timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        }
        // Parts are joined with " | ", the separator the tests split on.
        return string.Join(" | ", parts);
    }

    private static string List(IEnumerable<string> items)
    {
        // Shows "-" for an empty list, so every part has a value.
        return items.Any() ? string.Join(", ", items) : "-";
    }

    private static void Build(string scene)
    {
        // Called while SceneManager.current names this scene, so the objects made here belong to
        // it and are destroyed when it is unloaded. Unknown names build nothing.
        switch (scene)
        {
            case "MainMenu":
                MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
                menu.MenuSound = Sound(menu.gameObject, "menu");
                menu.MainMenuScreen = Screen("MainMenuScreen", true);
                menu.OptionsMenuScreen = Screen("OptionsMenuScreen", true);
                menu.HowToPlayScreen = Screen("HowToPlayScreen", true);
                menu.CreditsMenuScreen = Screen("CreditsMenuScreen", true);
                // At the origin, so the status shows "\"Mute Sounds\" at (0.00, 0.00, 0.00)".
                menu.mute_text = Label("MuteText", "Mute Sounds", new Vector3(0, 0, 0));
                break;
            case "Game":
                BuildGame();
                break;
            case "PauseMenu":
                PauseMenu pause = new GameObject("PauseMenu").AddComponent<PauseMenu>();
                // Created hidden, so it is missing from "screens" until something activates it.
                pause.PauseMenuScreen = Screen("PauseMenuScreen", false);
                pause.muteSoundText = Label("MuteSoundText", "Mute Sounds", new Vector3(0, 0, 0));
                break;
            case "GameOverMenu":
                GameOverMenu gameOver = new GameObject("GameOverMenu").AddComponent<GameOverMenu>();
                gameOver.GameOver = Screen("GameOver", false);
                gameOver.GameOverSound = Sound(gameOver.gameObject, "game over");
                break;
        }
    }

    private static void BuildGame()
    {
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(0, 1, 0);
        // The Rigidbody makes each frame check the player against every active collider.
        player.AddComponent<Rigidbody>();
        player.AddComponent<Renderer>();
        // Added in this order, so "gameplay" is the player's first AudioSource.
        foreach (string sound in new[] { "gameplay", "switch platform", "change colour", "score up", "health up", "health or score down", "pause music", "game over" })
        {
            Sound(player, sound);
        }
        // The scripts come after the sounds. Start is called in the order components were added,
        // so all eight sources exist by then.
        PlayerInteraction interaction = player.AddComponent<PlayerInteraction>();
        player.AddComponent<PlayerMaterial>();
        player.AddComponent<PlayerMovement>().playerTransform = player.transform;

        interaction.MainCamera = new GameObject("MainCamera").AddComponent<Camera>();
        interaction.sideCamera = new GameObject("SideCamera").AddComponent<Camera>();
        interaction.flippedCamera = new GameObject("FlippedCamera").AddComponent<Camera>();
        interaction.directionalLight = new GameObject("DirectionalLight").AddComponent<Light>();
        // The starting angles that the "light" part of the status reports.
        interaction.directionalLight.transform.eulerAngles = new Vector3(60, -80, 0);
        // The status reports this label as "\"Score: 0\" at (-335.00, 130.00, 0.00)".
        interaction.score_text = Label("ScoreText", "Score: 0", new Vector3(-335, 130, 0));
        interaction.health_points = Label("HealthText", "Health_Points: 3", new Vector3(-285, 100, 0));

        new GameObject("Plane").AddComponent<InfinitePlane>();

        RandomObstacles obstacles = new GameObject("RandomObstacles").AddComponent<RandomObstacles>();
        obstacles.playerTransform = player.transform;
        // Obstacles are solid, so the player gets OnCollisionEnter from them. The two item prefabs
        // are triggers and give OnTriggerEnter instead.
        obstacles.obstaclePrefab = Prefab("Obstacle", false);
        RandomScoreCollectible scoreItems = new GameObject("RandomScoreCollectible").AddComponent<RandomScoreCollectible>();
        scoreItems.playerTransform = player.transform;
        scoreItems.scorePrefab = Prefab("ScoreCollectible", true);
        RandomHPCollectible healthItems = new GameObject("RandomHPCollectible").AddComponent<RandomHPCollectible>();
        healthItems.playerTransform = player.transform;
        healthItems.healthPrefab = Prefab("HealthCollectible", true);
        // Resources.Load returns null when the file is missing, which leaves the material null.
        healthItems.healthPrefab.GetComponent<Renderer>().material = Resources.Load("Materials/Green") as Material;

        AndroidButtons buttons = new GameObject("AndroidButtons").AddComponent<AndroidButtons>();
        buttons.SwitchPlatform = Screen("SwitchPlatformButton", true);
        buttons.SwitchCamera = Screen("SwitchCameraButton", true);
        buttons.Pause = Screen("PauseButton", true);
        // These are the same Text objects the interaction script holds, not copies.
        buttons.Score = interaction.score_text;
        buttons.HealthPoints = interaction.health_points;
    }

    private static GameObject Screen(string name, bool active)
    {
        GameObject screen = new GameObject(name);
        screen.tag = "Screen";
        screen.SetActive(active);
        return screen;
    }

    private static Text Label(string name, string text, Vector3 position)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        label.transform.localPosition = position;
        return label;
    }

    private static AudioSource Sound(GameObject gameObject, string name)
    {
        AudioSource sound = gameObject.AddComponent<AudioSource>();
        soundNames[sound] = name;
        return sound;
    }

    /// <summary>
    /// Prefabs are kept inactive, so they never update or touch anything.
    /// </summary>
    private static GameObject Prefab(string tag, bool trigger)
    {
        GameObject prefab = new GameObject(tag);
        prefab.tag = tag;
        // No Rigidbody is added, so a copy never receives contacts itself and is only touched by
        // the player's.
        prefab.AddComponent<Collider>().isTrigger = trigger;
        prefab.AddComponent<Renderer>();
        // Instantiate still gives an active copy, because every new object starts active.
        prefab.SetActive(false);
        return prefab;
    }
}
