// The host: it does Unity's part for the scripts in src/ on the engine stand-in in stubs/. It builds each
// scene's objects in code, as the scene file would, feeds keys and clicks read from standard input and
// prints what happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    // An asset, so it outlives the Options scene.
    private static readonly AudioMixer mixer = new AudioMixer();
    private static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    private static bool quit;

    static Program()
    {
        SceneManager.buildList = new[] { "MainMenu", "Level", "Options", "Credits" };
        SceneManager.sceneLoaded += Build;
        Application.quitting += () => quit = true;
    }

    public static void Main()
    {
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    // Loads the project-wide input actions and build index 0, as Unity does on start.
    public static void Start()
    {
        quit = false;
        Time.timeScale = 1f;
        InputSystem.actions = InputActionAsset.FromJson(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "InputSystem_Actions.inputactions")));
        SceneManager.LoadSceneAsync(0);
        Application.RunFrame();
    }

    // Runs one command, then prints the status line.
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click":
                objects[words[1]].SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
                Application.RunFrame();
                break;
            case "slide":
                objects[words[1]].GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                objects["Options"].SendMessage(words[1] == "MusicSlider" ? "SetMusicVolume" : "SetSFXVolume");
                break;
            case "show":
                Show(objects[words[1]]);
                break;
            default:
                bool counted = int.TryParse(words.FirstOrDefault(), out int frames);
                InputSystem.Hold(words.Skip(counted ? 1 : 0).ToArray());
                for (int i = 0; i < (counted ? frames : 1) && !quit; i++)
                {
                    Application.RunFrame();
                }
                InputSystem.Hold();
                break;
        }
        Console.WriteLine(Status());
    }

    private static string Status()
    {
        string status = $"scene={SceneManager.GetActiveScene().name} time={F(Time.timeScale)}";
        GameObject player = GameObject.Find("Player");
        if (player)
        {
            Vector3 p = player.transform.position;
            Vector2 v = player.GetComponent<Rigidbody2D>().linearVelocity;
            Vector3 enemy = objects["Enemy"].transform.position;
            status += $" player={F(p.x)},{F(p.y)} v={F(v.x)},{F(v.y)} mask={player.GetComponent<PlayerMenu>().playerMask}"
                + $" pause={On(objects["PauseMenu"])} masks={On(objects["MaskMenu"])} enemy={F(enemy.x)},{F(enemy.y)}"
                + $" camera={F(objects["Camera"].transform.position.x)} background={F(objects["Background"].transform.position.x)}";
        }
        if (SceneManager.GetSceneByName("Options").isLoaded)
        {
            mixer.GetFloat("Music", out float music);
            mixer.GetFloat("SFX", out float sfx);
            status += $" music={F(music)} sfx={F(sfx)}";
        }
        return status;
    }

    private static void Show(GameObject g)
    {
        Vector3 p = g.transform.position;
        Vector3 s = g.transform.localScale;
        Animator animator = g.GetComponent<Animator>();
        string parameters = animator == null ? "" : string.Concat(animator.parameters.Select(a => $" {a.Key}={(a.Value is float f ? F(f) : a.Value)}"));
        Console.WriteLine($"{g.name} active={On(g)} position={F(p.x)},{F(p.y)} scale={F(s.x)},{F(s.y)}{parameters}");
    }

    private static string F(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);

    private static string On(GameObject g) => g.activeInHierarchy ? "on" : "off";

    // Builds the objects of a scene that has just loaded, as its scene file would.
    private static void Build(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "MainMenu":
                Audio();
                // Buttons: Play, Options, Credits, Exit.
                Make("Menu").AddComponent<MainMenu>();
                break;
            case "Level":
                // The ground spans x -10 to 20 with its top at y 0.
                Make("Ground", 5f, -0.5f).AddComponent<Collider2D>().size = new Vector2(30f, 1f);
                // The two panels start hidden. Buttons: Options, Main Menu.
                GameObject pause = Make("PauseMenu");
                pause.AddComponent<MainMenu>();
                pause.SetActive(false);
                GameObject masks = Make("MaskMenu");
                masks.SetActive(false);
                for (int i = 1; i <= 3; i++)
                {
                    // A click calls the player's PlayerMenu.SetMask with the button's number.
                    GameObject button = Make("Mask" + i, parent: masks);
                    button.AddComponent<Image>();
                    button.AddComponent<maskButton>();
                }
                GameObject player = Body("Player", 0f);
                PlayerMenu menu = player.AddComponent<PlayerMenu>();
                Set(menu, "pauseMenu", pause);
                Set(menu, "maskMenu", masks);
                Movement movement = player.AddComponent<Movement>();
                movement.animator = player.GetComponent<Animator>();
                movement.bunnymask = Make("Bunny", parent: player);
                movement.kiwimask = Make("Kiwi", parent: player);
                movement.sqirelmask = Make("Squirrel", parent: player);
                movement.bunnymask.SetActive(false);
                movement.kiwimask.SetActive(false);
                movement.sqirelmask.SetActive(false);
                GameObject enemy = Body("Enemy", 12f);
                enemy.AddComponent<EnemyAI>().animator = enemy.GetComponent<Animator>();
                // The vision reaches x 8 to 16: the player at its start is not seen.
                GameObject vision = Make("Vision", parent: enemy);
                Collider2D sight = vision.AddComponent<Collider2D>();
                sight.size = new Vector2(8f, 2f);
                sight.isTrigger = true;
                vision.AddComponent<Enemyvision>();
                GameObject camera = Make("Camera", 0f, 3f);
                camera.AddComponent<cameracontroller>().player = player.transform;
                GameObject background = Make("Background");
                // A blank placeholder texture of 1024 px.
                background.AddComponent<SpriteRenderer>().sprite = new Sprite { texture = new Texture2D { width = 1024 } };
                simpleparalax parallax = background.AddComponent<simpleparalax>();
                Set(parallax, "player", player.transform);
                Set(parallax, "cam", camera.transform);
                Audio();
                break;
            case "Options":
                OptionsMenu options = Make("Options").AddComponent<OptionsMenu>();
                Set(options, "musicMixer", mixer);
                Set(options, "musicSlider", Make("MusicSlider").AddComponent<Slider>());
                Set(options, "sfxSlider", Make("SfxSlider").AddComponent<Slider>());
                break;
            case "Credits":
                // Button: Main Menu.
                Make("Credits").AddComponent<MainMenu>();
                break;
        }
    }

    // An object at x, y, or that far from its parent.
    private static GameObject Make(string name, float x = 0f, float y = 0f, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0f);
        g.transform.parent = parent?.transform;
        objects[name] = g;
        return g;
    }

    // A 1 by 1 box standing on the ground, tagged with its name.
    private static GameObject Body(string name, float x)
    {
        GameObject g = Make(name, x, 0.5f);
        g.tag = name;
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<Collider2D>();
        g.AddComponent<Animator>();
        return g;
    }

    private static void Audio()
    {
        GameObject audio = Make("AudioManager");
        AudioManager manager = audio.AddComponent<AudioManager>();
        Set(manager, "sfxSource", audio.AddComponent<AudioSource>());
        manager.jump = new AudioClip { name = "jump" };
        manager.step = new AudioClip { name = "step" };
    }

    // Sets a serialized field, as the scene file does.
    private static void Set(object target, string field, object value) => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
