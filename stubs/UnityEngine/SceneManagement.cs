// A stand-in of Unity's UnityEngine.SceneManagement, not the engine: scenes are names in a build list
// whose objects the host builds when sceneLoaded is raised. Loads and unloads take effect at the end of
// the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public enum LoadSceneMode
{
    Single,
    Additive
}

public struct Scene
{
    public string name { get; internal set; }
    public int buildIndex => Array.IndexOf(SceneManager.buildList, this.name);
    public bool isLoaded => SceneManager.loaded.Contains(this.name);
}

public static class SceneManager
{
    internal static readonly List<string> loaded = new List<string>();
    // A load mode, or null for an unload.
    private static readonly List<(string name, LoadSceneMode? mode)> requests = new List<(string, LoadSceneMode?)>();
    internal static string building;
    // The last scene loaded singly.
    internal static string active;
    // (host) The scene names in build order.
    public static string[] buildList = new string[0];
    // (host) Raised after a load, while the loaded scene takes the objects made.
    public static event Action<Scene, LoadSceneMode> sceneLoaded;
    public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => requests.Add((sceneName, mode));
    public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(buildList[sceneBuildIndex]);
    public static void UnloadSceneAsync(string sceneName) => requests.Add((sceneName, null));
    public static Scene GetSceneByName(string name) => new Scene { name = name };
    public static Scene GetActiveScene() => new Scene { name = active };
    internal static void Apply()
    {
        var due = requests.ToList();
        requests.Clear();
        foreach (var (name, mode) in due)
        {
            // An unload destroys its scene's objects, and a single load all but DontDestroyOnLoad's.
            foreach (GameObject g in GameObject.all.Where(g => mode == null ? g.scene == name : mode == LoadSceneMode.Single && g.scene != null))
            {
                Object.Destroy(g);
            }
            if (mode == null)
            {
                loaded.Remove(name);
                continue;
            }
            if (mode == LoadSceneMode.Single)
            {
                loaded.Clear();
                active = name;
            }
            loaded.Add(name);
            building = name;
            sceneLoaded?.Invoke(new Scene { name = name }, mode.Value);
            building = null;
        }
    }
}
