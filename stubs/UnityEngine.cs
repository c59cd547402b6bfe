// Stand-in for the Unity engine: the members src/ calls, and the engine's part of a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
public class Object
{
    public static void Destroy(GameObject obj, float t = 0) => obj.dieAt = Math.Min(obj.dieAt, Time.time + t);

    // Public fields are copied; those that point into the original point into the copy.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var from = original.components;
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.components = from.Select(c => (Component)Activator.CreateInstance(c.GetType())).ToList();
        object Map(object v) => v == original ? copy : v is Component c && c.gameObject == original ? copy.components[from.IndexOf(c)] : v;
        foreach (var (c, to) in from.Zip(copy.components))
            foreach (var field in c.GetType().GetFields()) field.SetValue(to, Map(field.GetValue(c)));
        (copy.transform.position, copy.transform.rotation) = (position, rotation);
        Engine.objects.Add(copy);
        return copy;
    }

    public static T FindObjectOfType<T>() => Engine.Components().OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string name, tag;
    public List<Component> components = new();
    internal float dieAt = float.MaxValue;
    internal bool started;

    /// <summary>
    /// Unlike Unity, where a new GameObject joins the active scene, this one gets no frames until
    /// it is added to Engine.objects.
    /// </summary>
    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
    }

    public Transform transform => (Transform)components[0];

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }

public class Camera : Component { }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;

    public void Translate(Vector3 v)
    {
        float a = rotation.angle * MathF.PI / 180;
        position.x += v.x * MathF.Cos(a) - v.y * MathF.Sin(a);
        position.y += v.x * MathF.Sin(a) + v.y * MathF.Cos(a);
    }
}

public class Rigidbody2D : Component
{
    /// <summary>
    /// Moves at once, whereas Unity's MovePosition moves the body during the next physics step.
    /// </summary>
    public void MovePosition(Vector2 position) => transform.position = position;
}

public class Collider2D : Component
{
    public float radius;

    internal bool Holds(Vector3 point, float margin = 0) => (transform.position - point).magnitude < radius + margin;
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public record struct Vector2(float x, float y)
{
    public static Vector2 up = new(0, 1);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z)
{
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    /// <summary>
    /// A zero vector gives NaN here, whereas Unity sets a near-zero vector to zero.
    /// </summary>
    public void Normalize() => this = new(x / magnitude, y / magnitude, z / magnitude);
}

// In 2D only the angle about z counts, in degrees.
public record struct Quaternion(float angle)
{
    public static Quaternion identity;
    public static Quaternion Euler(float x, float y, float z) => new(z);
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + random.NextSingle() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
    public static float time, deltaTime = 0.02f;
}

// The engine's part.
public static class Engine
{
    public static List<GameObject> objects = new();
    public static Action[] levels;
    internal static int pending = -1, active;
    static List<(Collider2D, Collider2D)> touching = new();

    public static IEnumerable<Component> Components() => objects.SelectMany(o => o.components);

    static void Send(GameObject o, string message, params object[] args)
    {
        foreach (var c in o.components)
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
    }

    public static void Frame()
    {
        Time.time += Time.deltaTime;
        var all = objects.ToList();
        foreach (var o in all.Where(o => !o.started)) { o.started = true; Send(o, "Start"); }
        // FixedUpdate runs exactly once per frame here, whereas Unity may run it zero or several
        // times depending on elapsed time.
        all.ForEach(o => Send(o, "FixedUpdate"));
        // Overlapping circles, not both without a body, meet once until they part.
        var cs = Components().OfType<Collider2D>().ToList();
        var was = touching;
        touching = (from a in cs from b in cs.Skip(cs.IndexOf(a) + 1)
            where a.GetComponent<Rigidbody2D>() != b.GetComponent<Rigidbody2D>() && a.Holds(b.transform.position, b.radius)
            select (a, b)).ToList();
        foreach (var (a, b) in touching.Except(was))
        {
            Send(a.gameObject, "OnTriggerEnter2D", b);
            Send(b.gameObject, "OnTriggerEnter2D", a);
        }
        all.ForEach(o => Send(o, "Update"));
        objects.RemoveAll(o => o.dieAt <= Time.time);
        if (pending < 0) return;
        objects.Clear();
        levels[active = pending]();
        pending = -1;
    }

    public static void Click(float x, float y)
    {
        var hit = Components().OfType<Collider2D>().FirstOrDefault(c => c.Holds(new Vector3(x, y, 0)));
        if (hit != null) Send(hit.gameObject, "OnMouseDown");
    }
}
}

namespace UnityEngine.SceneManagement
{
public record struct Scene(int buildIndex);

public static class SceneManager
{
    public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
    public static Scene GetActiveScene() => new(Engine.active);
}
}

namespace TMPro
{
public class TextMeshProUGUI : UnityEngine.Component
{
    public string text;
}
}
