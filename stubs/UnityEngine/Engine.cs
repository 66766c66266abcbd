// A stand-in of Unity's UnityEngine, not the engine: only the members the scripts in src/ and the host
// call, with the meaning Unity documents. Members marked (host) are the host's and the tests' handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

#pragma warning disable CS0660, CS0661
namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    public string name { get; set; }
    internal virtual bool gone => this.destroyed;
    /// <summary>
    /// Unlike Unity, which destroys an object only after the current frame's updates, this stub
    /// marks it at once, so it compares equal to null right after the call; it leaves
    /// GameObject.all and gets OnDestroy at the end of RunFrame.
    /// </summary>
    public static void Destroy(Object obj) => obj.destroyed = true;
    /// <summary>
    /// Unity also takes a component and keeps its whole GameObject; this stub casts the argument to
    /// GameObject, so passing a component throws.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).scene = null;
    // A destroyed object compares equal to null, as in Unity.
    public static bool operator ==(Object a, Object b) => a is null || a.gone ? b is null || b.gone : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object obj) => obj != null;
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => this.gameObject.transform;
    internal override bool gone => this.gameObject.gone;
    public T GetComponent<T>() => this.gameObject.GetComponent<T>();
    public T GetComponentInParent<T>()
    {
        for (Transform t = this.transform; t != null; t = t.parent)
        {
            T found = t.gameObject.GetComponent<T>();
            if (found != null)
            {
                return found;
            }
        }
        return default;
    }
    public bool CompareTag(string tag) => this.gameObject.tag == tag;
}

public class Behaviour : Component { }

public class MonoBehaviour : Behaviour
{
    internal bool started;
    internal void Call(string method, object arg = null)
    {
        MethodInfo m = this.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // A missing method is skipped without a word; with Unity's default options, SendMessage
        // logs an error when no script on the object has the method.
        m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
    }
    public void StartCoroutine(IEnumerator routine) => Application.Resume(this, routine);
}

public sealed class GameObject : Object
{
    internal static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    // The scene it belongs to; null once given to DontDestroyOnLoad.
    internal string scene = SceneManager.building ?? SceneManager.active;
    private bool active = true;
    public string tag = "Untagged";
    public Transform transform { get; }
    public GameObject(string name)
    {
        this.name = name;
        this.transform = this.AddComponent<Transform>();
        all.Add(this);
    }
    internal override bool gone => this.destroyed || this.transform.parent?.gameObject.gone == true;
    public bool activeInHierarchy => this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);
    /// <summary>
    /// Unlike Unity, this stub calls no OnEnable or OnDisable when the state changes.
    /// </summary>
    public void SetActive(bool value) => this.active = value;
    public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();
    // (host) Adds a component as a scene file would; Awake runs at once.
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        // Unity defers Awake of a component added to an inactive object until that object is
        // activated; this stub runs Awake at once, even under an inactive parent such as the mask
        // buttons.
        this.components.Add(component);
        (component as MonoBehaviour)?.Call("Awake");
        return component;
    }
    // (host) Calls the method on each script of a live, active object, as a button click does.
    public void SendMessage(string methodName, object value = null)
    {
        if (this.gone || !this.activeInHierarchy)
        {
            return;
        }
        foreach (MonoBehaviour script in this.components.OfType<MonoBehaviour>().ToList())
        {
            script.Call(methodName, value);
        }
    }
    public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy && !g.gone);
}

public class Transform : Component
{
    private Vector3 local;
    // (host) A child's position is its parent's plus its own local offset.
    public Transform parent;
    public Vector3 localScale = new Vector3(1f, 1f, 1f);
    public Vector3 position
    {
        get => this.parent == null ? this.local : this.parent.position + this.local;
        set => this.local = this.parent == null ? value : value - this.parent.position;
    }
}

public struct Vector2
{
    public float x;
    public float y;
    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Vector3
{
    public float x;
    public float y;
    public float z;
    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
    public Vector3 normalized
    {
        get
        {
            float length = MathF.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
            return length > 1E-05f ? new Vector3(this.x / length, this.y / length, this.z / length) : default;
        }
    }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static float Sign(float f) => f >= 0f ? 1f : -1f;
    public static float MoveTowards(float current, float target, float maxDelta) => Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public static class Time
{
    public static float timeScale = 1f;
    public static float fixedDeltaTime = 0.02f;
    public static float time { get; private set; }
    public static float deltaTime { get; private set; }
    internal static void Advance()
    {
        deltaTime = fixedDeltaTime * timeScale;
        time += deltaTime;
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    private static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
    // (host) Raised by Quit.
    public static event Action quitting;
    public static void Quit() => quitting?.Invoke();
    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
        }
    }
    // (host) One frame of 0.02 s scaled by Time.timeScale, in Unity's order.
    public static void RunFrame()
    {
        Time.Advance();
        Send("Start");
        if (Time.timeScale > 0f)
        {
            Send("FixedUpdate");
            Rigidbody2D.Step();
        }
        Send("Update");
        var due = coroutines.FindAll(c => c.owner.gone || Time.time >= c.wake);
        coroutines.RemoveAll(due.Contains);
        foreach (var c in due.Where(c => !c.owner.gone))
        {
            Resume(c.owner, c.routine);
        }
        SceneManager.Apply();
        // Scripts that have run hear OnDestroy as their objects go.
        GameObject.all.Where(g => g.gone).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.started).ToList().ForEach(s => s.Call("OnDestroy"));
        GameObject.all.RemoveAll(g => g.gone);
        InputSystem.InputSystem.EndFrame();
    }
    // Start runs once, before a script's first other message; only active objects are run.
    private static void Send(string message)
    {
        foreach (MonoBehaviour script in GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
        {
            if (!script.gone && script.gameObject.activeInHierarchy && script.started != (message == "Start"))
            {
                script.started = true;
                script.Call(message);
            }
        }
    }
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Rigidbody2D : Component
{
    private static HashSet<(Rigidbody2D, Collider2D)> contacts = new HashSet<(Rigidbody2D, Collider2D)>();
    private static HashSet<(Collider2D, Collider2D)> inside = new HashSet<(Collider2D, Collider2D)>();
    public Vector2 linearVelocity;
    public float gravityScale = 1f;
    // Gravity and velocity move each body; a body is pushed out of solid boxes along the shallower
    // axis, and triggers report bodies that start and stop overlapping them.
    internal static void Step()
    {
        float dt = Time.fixedDeltaTime;
        List<Collider2D> colliders = GameObject.all.Where(g => g.activeInHierarchy && !g.gone).Select(g => g.GetComponent<Collider2D>()).Where(c => c != null).ToList();
        var touching = new HashSet<(Rigidbody2D, Collider2D)>();
        var overlapping = new HashSet<(Collider2D, Collider2D)>();
        foreach (Collider2D body in colliders)
        {
            Rigidbody2D rb = body.GetComponent<Rigidbody2D>();
            if (rb == null)
            {
                continue;
            }
            rb.linearVelocity.y -= 9.81f * rb.gravityScale * dt;
            rb.transform.position += new Vector3(rb.linearVelocity.x * dt, rb.linearVelocity.y * dt, 0f);
            foreach (Collider2D other in colliders.Where(c => c.gameObject != body.gameObject))
            {
                Vector3 d = body.transform.position - other.transform.position;
                float ox = (body.size.x + other.size.x) / 2f - Math.Abs(d.x);
                float oy = (body.size.y + other.size.y) / 2f - Math.Abs(d.y);
                if (ox <= 0f || oy <= 0f)
                {
                    continue;
                }
                if (other.isTrigger)
                {
                    overlapping.Add((other, body));
                    if (!inside.Contains((other, body)))
                    {
                        // Unity sends trigger messages to both objects; this stub sends them only
                        // to the trigger's object.
                        other.gameObject.SendMessage("OnTriggerEnter2D", body);
                    }
                    continue;
                }
                if (ox < oy)
                {
                    rb.transform.position += new Vector3(Math.Sign(d.x) * ox, 0f, 0f);
                    rb.linearVelocity.x = 0f;
                }
                else
                {
                    rb.transform.position += new Vector3(0f, Math.Sign(d.y) * oy, 0f);
                    rb.linearVelocity.y = 0f;
                }
                touching.Add((rb, other));
                if (!contacts.Contains((rb, other)))
                {
                    body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
                    other.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = body.gameObject });
                }
            }
        }
        foreach (var (trigger, body) in inside.Where(p => !overlapping.Contains(p) && !p.Item1.gone))
        {
            trigger.gameObject.SendMessage("OnTriggerExit2D", body);
        }
        contacts = touching;
        inside = overlapping;
    }
}

public class Collider2D : Component
{
    // (host) The size of a box centred on the object.
    public Vector2 size = new Vector2(1f, 1f);
    public bool isTrigger;
}

public class Collision2D
{
    public GameObject gameObject;
}

public class Animator : Component
{
    // (host) The parameters the scripts set.
    public readonly SortedDictionary<string, object> parameters = new SortedDictionary<string, object>();
    public void SetFloat(string name, float value) => this.parameters[name] = value;
    public void SetBool(string name, bool value) => this.parameters[name] = value;
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    // The stand-in's speaker: a line on standard output.
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
}

public enum SpriteDrawMode
{
    Simple,
    Tiled
}

public class SpriteRenderer : Component
{
    public SpriteDrawMode drawMode;
    public Vector2 size;
    public Sprite sprite;
}

public class Sprite : Object
{
    public Texture2D texture;
    public float pixelsPerUnit = 100f;
}

public class Texture2D : Object
{
    public int width;
}

public class SerializeField : Attribute { }

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max) { }
}

/// <summary>
/// Unity adds the required component when a script with this attribute is added; this stub ignores
/// the type.
/// </summary>
public class RequireComponent : Attribute
{
    public RequireComponent(Type requiredComponent) { }
}
