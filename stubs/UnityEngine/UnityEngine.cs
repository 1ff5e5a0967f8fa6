// A plain stand-in for the Unity engine: no rendering, physics or animation. Engine.Frame plays the
// scene (GameObject.all); triggers, collisions and animation events are sent with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    /// <summary>
    /// Unity copies the whole hierarchy and points references within it at the copies. This stub
    /// copies only the root's components, shallowly, so children are not copied and fields still
    /// point at the original's objects.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var source = (GameObject)original;
        var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
        foreach (var component in source.components.Where(c => !(c is Transform)))
            copy.Add((Component)component.MemberwiseClone()).started = false;
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
    /// <summary>
    /// Unity defers destruction to the end of the frame and can destroy components. Here removal is
    /// immediate and only GameObjects are accepted.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.all.RemoveAll(g => Beneath(g.transform, ((GameObject)obj).transform));
    static bool Beneath(Transform transform, Transform root) => transform != null && (transform == root || Beneath(transform.parent, root));
}

public class GameObject : Object
{
    public static List<GameObject> all = new();
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new();
    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }
    public Renderer renderer => GetComponent<Renderer>();
    public Collider collider => GetComponent<Collider>();
    public T AddComponent<T>() where T : Component, new() => Add(new T());
    internal T Add<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        component.Send("OnEnable", null);
        return component;
    }
    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => all.Find(g => g.name == name);
    /// <summary>
    /// By default Unity reports an error when no component has the method; this stub silently does
    /// nothing.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToArray()) component.Send(methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool started;
    public Transform transform => gameObject.transform;
    public Renderer renderer => gameObject.renderer;
    public Collider collider => gameObject.collider;
    public Animation animation => gameObject.GetComponent<Animation>();
    public string tag => gameObject.tag;
    internal void Send(string methodName, object value)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Behaviour : Component
{
    bool on = true;
    public bool enabled { get => on; set { bool wakes = value && !on; on = value; if (wakes) Send("OnEnable", null); } }
}

public class MonoBehaviour : Behaviour { }

public class Transform : Component
{
    public Vector3 localPosition;
    public Transform parent;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 position
    {
        // Only parent offsets are added; Unity also applies the parent's rotation and scale.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value + parent.position * -1;
    }
    public Vector3 forward => new(MathF.Sin(rotation.eulerAngles.y * MathF.PI / 180), 0, MathF.Cos(rotation.eulerAngles.y * MathF.PI / 180));
    /// <summary>
    /// This ignores the object's rotation, whereas Unity's default Space.Self moves along local
    /// axes.
    /// </summary>
    public void Translate(Vector3 translation) => localPosition += translation;
    public void Rotate(Vector3 eulerAngles) => rotation.eulerAngles += eulerAngles;
}

public class Renderer : Component
{
    public bool enabled = true;
    public Material[] materials = { new Material() };
    public Material material { get => materials[0]; set => materials[0] = value; }
}

public class Material : Object
{
    readonly Dictionary<string, Vector2> offsets = new();
    public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
    public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
}

public class Collider : Component { }
public class Collision { public Collider collider; }
public class Light : Component { public Color color; }
public class ParticleSystem : Component { public Color startColor; }

public class Animation : Component
{
    string playing;
    public void Play(string animation) => playing = animation;
    public bool IsPlaying(string animation) => playing == animation;
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 zero => new(0, 0);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 back => new(0, 0, -1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Quaternion { public Vector3 eulerAngles; public static Quaternion identity => new(); }

public struct Color(float r, float g, float b, float a) { public float r = r, g = g, b = b, a = a; public static readonly Color red = new(1, 0, 0, 1), cyan = new(0, 1, 1, 1), yellow = new(1, 0.92f, 0.016f, 1); }
public struct Rect(float x, float y, float width, float height) { public float x = x, y = y, width = width, height = height; }

public static class Time { public static float time, deltaTime; }
public static class Screen { public static int width = 1024; }

public static class Random
{
    static System.Random generator = new();
    public static int Range(int min, int max) => generator.Next(min, max);
    public static void InitState(int seed) => generator = new(seed);
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Physics { public static void IgnoreCollision(Collider a, Collider b) { } }
public static class GUI { public static void Label(Rect position, string text, GUIStyle style) => Console.WriteLine($"{position.x} {position.y} {text}"); }
public class GUIStyle { }
public class GUISkin : Object { public GUIStyle GetStyle(string styleName) => new(); }

public static class Engine
{
    public static void Frame(float deltaTime)
    {
        Time.time += deltaTime;
        Time.deltaTime = deltaTime;
        foreach (var script in GameObject.all.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()))
        {
            if (!script.enabled) continue;
            if (!script.started) { script.started = true; script.Send("Start", null); }
            script.Send("Update", null);
        }
    }
}
