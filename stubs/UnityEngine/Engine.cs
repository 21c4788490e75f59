// Stand-in for the Unity engine: objects, components, messages and the engine's frame step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Unity removes the object after the current frame's updates. Here it stays in the list and
    /// only reads as destroyed once Time.time reaches the delay, which happens at once when there
    /// is no delay.
    /// </summary>
    public static void Destroy(GameObject obj, float t = 0) => obj.destroyedAt = Time.time + t;
    // No scene is unloaded here.
    public static void DontDestroyOnLoad(Object target) { }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new();
    readonly List<Component> components = new();
    public string name, tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    internal float destroyedAt = float.MaxValue;
    public bool destroyed => Time.time >= destroyedAt;
    public Transform transform { get; }
    public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;

    // Private methods too, on every script of the object.
    public void SendMessage(string methodName, object value = null) => components.OfType<MonoBehaviour>().ToList().ForEach(script => Engine.Call(script, methodName, value));
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
    public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
}

// A child keeps its offset to its parent.
public class Transform : Component
{
    Transform parentTransform;
    Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public Vector3 position
    {
        get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
        set => localPosition = parentTransform == null ? value : value - parentTransform.position;
    }

    public Transform parent
    {
        get => parentTransform;
        set { Vector3 world = position; parentTransform = value; position = world; }
    }
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
}

public enum ForceMode2D { Force, Impulse }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    /// <summary>
    /// No mass, gravity or collisions: Force adds force times deltaTime and Impulse adds the force
    /// itself, as for a Unity body of mass 1.
    /// </summary>
    public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
}

public class Collider2D : Component { }

public class Collision2D(GameObject gameObject)
{
    public GameObject gameObject { get; } = gameObject;
    public Transform transform => gameObject.transform;
}

public class Animator : Component
{
    public readonly Dictionary<string, object> parameters = new();
    public void SetFloat(string name, float value) => parameters[name] = value;
    public void SetBool(string name, bool value) => parameters[name] = value;
}

public class Material { public Vector2 mainTextureOffset; }
public class Renderer : Component { public Material material = new Material(); }
public class SpriteRenderer : Renderer { public Color color = Color.white; }

public class Camera : Component
{
    public static Camera main => GameObject.all.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();
}

public class AudioClip { public float length; }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying { get; private set; }
    /// <summary>
    /// Unlike Unity, playing needs no clip and never ends by itself; isPlaying stays true until
    /// Stop.
    /// </summary>
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

/// <summary>
/// deltaTime is fixed at 0.02 s, while Unity's changes from frame to frame.
/// </summary>
public static class Time { public static float time, deltaTime = 0.02f; }

public enum KeyCode { None, UpArrow }

// The host sets the Horizontal axis and the key that went down this frame.
public static class Input
{
    public static float horizontal;
    public static KeyCode keyDown;
    public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
    public static bool GetKeyDown(KeyCode key) => key == keyDown;
}

public static class Application
{
    public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
}

public static class Gizmos
{
    public static Color color = Color.white;
    public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"gizmo line {from} to {to} {color}");
    public static void DrawSphere(Vector3 center, float radius) => Console.WriteLine($"gizmo sphere {center} radius {radius} {color}");
}

// The engine's part that the example and the tests share.
public static class Engine
{
    internal static readonly List<(float time, MonoBehaviour script, string method)> invokes = new();

    internal static void Call(object target, string methodName, object value)
    {
        MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(target, value == null ? null : new[] { value });
    }

    public static void Reset()
    {
        GameObject.all.Clear();
        invokes.Clear();
        Time.time = Input.horizontal = 0;
        Input.keyDown = KeyCode.None;
        SceneManagement.SceneManager.sceneAsked = null;
    }

    public static GameObject Make(string tag, float x = 0, float y = 0)
    {
        GameObject o = new GameObject(tag) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    public static void Start() => GameObject.all.ToList().ForEach(o => o.SendMessage("Start"));

    public static void Step(int frames)
    {
        for (int i = 0; i < frames; i++) Step();
    }

    // One frame: time, Update, FixedUpdate, bodies moved by their velocity, Invokes due.
    public static void Step()
    {
        Time.time += Time.deltaTime;
        List<GameObject> live = GameObject.all.Where(o => !o.destroyed).ToList();
        live.ForEach(o => o.SendMessage("Update"));
        // Unity calls FixedUpdate on its own fixed step, ahead of Update. Here each frame makes
        // exactly one call, after Update.
        live.ForEach(o => o.SendMessage("FixedUpdate"));
        foreach (Rigidbody2D body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
        {
            body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
        }
        foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
        {
            invokes.Remove(due);
            Call(due.script, due.method, null);
        }
        Input.keyDown = KeyCode.None;
    }
}
