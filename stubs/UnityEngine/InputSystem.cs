// A stand-in of Unity's Input System package, not the package: keyboard actions only. The host says
// which keys are held; an enabled action performs in the frame one of its keys goes down.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.InputSystem;

public enum InputActionType
{
    Value,
    Button
}

public static class InputSystem
{
    private static string[] held = new string[0];
    private static string[] before = new string[0];
    private static InputActionAsset asset;
    // The project-wide actions, enabled.
    public static InputActionAsset actions
    {
        get => asset;
        set
        {
            asset = value;
            value.list.ForEach(a => a.Enable());
        }
    }
    // (host) The keys held from now on, named as binding paths end them.
    public static void Hold(params string[] keys)
    {
        before = held;
        held = keys;
    }
    internal static void EndFrame() => before = held;
    internal static bool IsHeld(string key) => held.Contains(key);
    internal static bool WentDown(string key) => held.Contains(key) && !before.Contains(key);
    internal static string Key(string path) => path.Substring(path.LastIndexOf('/') + 1);
}

public class InputActionAsset
{
    internal readonly List<InputAction> list = new List<InputAction>();
    public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
    {
        InputAction action = this.list.Find(a => a.name == actionNameOrId);
        if (action == null && throwIfNotFound)
        {
            throw new ArgumentException("No action " + actionNameOrId);
        }
        return action;
    }
    // (host) Reads Unity's .inputactions JSON: each map's actions, their bindings and the parts of
    // their composites.
    public static InputActionAsset FromJson(string json)
    {
        var asset = new InputActionAsset();
        foreach (JsonElement map in JsonDocument.Parse(json).RootElement.GetProperty("maps").EnumerateArray())
        {
            foreach (JsonElement action in map.GetProperty("actions").EnumerateArray())
            {
                asset.list.Add(new InputAction(action.GetProperty("name").GetString()));
            }
            foreach (JsonElement binding in map.GetProperty("bindings").EnumerateArray())
            {
                InputAction action = asset.FindAction(binding.GetProperty("action").GetString(), true);
                string key = InputSystem.Key(binding.GetProperty("path").GetString());
                if (Is(binding, "isPartOfComposite"))
                {
                    action.parts[binding.GetProperty("name").GetString()] = key;
                }
                else if (!Is(binding, "isComposite"))
                {
                    action.keys.Add(key);
                }
            }
        }
        return asset;
    }
    private static bool Is(JsonElement binding, string flag) => binding.TryGetProperty(flag, out JsonElement value) && value.GetBoolean();
}

public class InputAction
{
    internal readonly List<string> keys = new List<string>();
    internal readonly Dictionary<string, string> parts = new Dictionary<string, string>();
    private bool enabled;
    public string name { get; }
    public InputAction(string name = null, InputActionType type = InputActionType.Value, string binding = null)
    {
        this.name = name;
        if (binding != null)
        {
            this.keys.Add(InputSystem.Key(binding));
        }
    }
    public void Enable() => this.enabled = true;
    public void Dispose() => this.enabled = false;
    public bool WasPerformedThisFrame() => this.enabled && this.keys.Any(InputSystem.WentDown);
    // A 2D-vector composite reads -1, 0 or 1 on each axis from its held parts.
    public T ReadValue<T>() where T : struct => (T)(object)new Vector2(this.Axis("left", "right"), this.Axis("down", "up"));
    private float Axis(string negative, string positive) => (this.Held(positive) ? 1f : 0f) - (this.Held(negative) ? 1f : 0f);
    private bool Held(string part) => this.parts.TryGetValue(part, out string key) && InputSystem.IsHeld(key);
}
