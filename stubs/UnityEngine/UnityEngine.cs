// A plain stand-in for the Unity engine, written from the game's calls; Engine is its own frame loop, driven by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    // The object and its children go at the end of the frame.
    public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
}

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    public string tag;
    public Transform transform;

    // Joins the loaded scene; the stand-in takes a tag where Unity takes a name.
    public GameObject(string tag = "Untagged")
    {
        this.tag = tag;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

// A world position; a child keeps its offset when its parent moves.
public class Transform : Component
{
    private Transform parentTransform;
    private Vector3 offset;

    public Vector3 position
    {
        get => parentTransform == null ? offset : parentTransform.position + offset;
        set => offset = parentTransform == null ? value : value - parentTransform.position;
    }

    public Transform parent
    {
        get => parentTransform;
        set
        {
            Vector3 world = position;
            parentTransform = value;
            position = world;
        }
    }
}

public record struct Vector2(float x, float y)
{
    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public static class Mathf
{
    public static float Round(float f) => MathF.Round(f);
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color red => new Color(1, 0, 0, 1);
}

public struct LayerMask
{
}

public class SerializeField : Attribute
{
}

public static class Time
{
    public static float deltaTime = 1f / 60;
}

// Fed by the host with the keys held this frame: left, right, jump, down.
public static class Input
{
    public static HashSet<string> keys = new HashSet<string>();
    internal static HashSet<string> last = new HashSet<string>();
    public static float GetAxis(string axisName) => (keys.Contains("right") ? 1 : 0) - (keys.Contains("left") ? 1 : 0);
    public static bool GetButtonDown(string buttonName) => keys.Contains(buttonName.ToLower()) && !last.Contains(buttonName.ToLower());
    public static bool GetKey(string name) => keys.Contains(name);
}

public static class Application
{
    // Marks the application as quit; the host ends when it sees it.
    public static bool quitRequested;
    public static void Quit() => quitRequested = true;
}

// Keeps the values set, so that they can be read back.
public class Animator : Behaviour
{
    public Dictionary<string, object> parameters = new Dictionary<string, object>();
    public void SetBool(string name, bool value) => parameters[name] = value;
    public void SetFloat(string name, float value) => parameters[name] = value;
}

public enum ForceMode2D
{
    Impulse
}

// No physics engine: nothing falls or moves by a force.
public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
}

public class Collider2D : Behaviour
{
}

// A box centred on its object.
public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1, 1);

    internal bool Overlaps(BoxCollider2D other)
    {
        Vector3 p = transform.position, q = other.transform.position;
        return Math.Abs(p.x - q.x) * 2 < size.x + other.size.x && Math.Abs(p.y - q.y) * 2 < size.y + other.size.y;
    }
}

// The other side of a contact.
public class Collision2D
{
    public Collider2D collider;
    public GameObject gameObject => collider.gameObject;
}

public static class Physics2D
{
    internal static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

    public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
    {
        ignored.Add((collider1, collider2));
        ignored.Add((collider2, collider1));
    }
}

public static class Engine
{
    public static int scene;
    public static List<GameObject> objects = new List<GameObject>();
    // Set by the host: builds the scene with this build index.
    public static Action<int> buildScene;
    internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();
    internal static int? sceneToLoad;
    private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

    public static void Load(int buildIndex)
    {
        objects.Clear();
        touching.Clear();
        Physics2D.ignored.Clear();
        scene = buildIndex;
        buildScene(buildIndex);
    }

    public static void RunFrame()
    {
        List<MonoBehaviour> scripts = Scripts(objects);
        foreach (MonoBehaviour script in scripts.Where(s => !s.started))
        {
            script.started = true;
            Send(script, "Start");
        }
        scripts.ForEach(s => Send(s, "FixedUpdate"));
        Contacts();
        scripts.ForEach(s => Send(s, "Update"));
        objects.RemoveAll(o => Destroyed(o.transform));
        destroyed.Clear();
        Input.last = Input.keys;
        if (sceneToLoad is int next)
        {
            sceneToLoad = null;
            Load(next);
        }
    }

    private static bool Destroyed(Transform t) => t != null && (destroyed.Contains(t.gameObject) || Destroyed(t.parent));

    private static List<MonoBehaviour> Scripts(IEnumerable<GameObject> from) => from.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    // The scripts' messages are private, so they are called by name.
    private static void Send(MonoBehaviour script, string message, params object[] args) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

    // Enabled boxes that begin to overlap meet, and part when they stop.
    private static void Contacts()
    {
        List<BoxCollider2D> boxes = objects.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
        HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        for (int i = 0; i < boxes.Count; i++)
            for (int j = i + 1; j < boxes.Count; j++)
                if (!Physics2D.ignored.Contains((boxes[i], boxes[j])) && boxes[i].Overlaps(boxes[j]))
                    now.Add((boxes[i], boxes[j]));
        foreach ((BoxCollider2D a, BoxCollider2D b) in now.Except(touching).ToList())
            Meet(a, b, "OnCollisionEnter2D");
        foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Except(now).ToList())
            Meet(a, b, "OnCollisionExit2D");
        touching = now;
    }

    private static void Meet(BoxCollider2D a, BoxCollider2D b, string message)
    {
        Scripts(new[] { a.gameObject }).ForEach(s => Send(s, message, new Collision2D { collider = b }));
        Scripts(new[] { b.gameObject }).ForEach(s => Send(s, message, new Collision2D { collider = a }));
    }
}
