// Stand-in for the Unity engine (UnityEngine): a plain host that runs the scripts; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;
    public static implicit operator bool(Object o) => o != null && !o.destroyed && (!(o is Component c) || c.gameObject);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal List<IEnumerator> routines = new List<IEnumerator>();
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        routine.MoveNext();
        routines.Add(routine);
    }

    public void StopAllCoroutines() => routines.Clear();
}

public class GameObject : Object
{
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    bool active = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
        transform = AddComponent<Transform>();
    }

    /// <summary>
    /// Ignores parents, as there is no hierarchy here; in Unity an inactive parent also hides its
    /// children.
    /// </summary>
    public bool activeInHierarchy => active && !destroyed;
    public void SetActive(bool value) => active = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName) => components.OfType<MonoBehaviour>().ToList().ForEach(script => Host.Call(script, methodName));
}

public class Transform : Component
{
    public Vector3 position, localScale;
    public Quaternion rotation;
    public Vector3 localPosition { get => position; set => position = value; }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
}

public class Camera : Component
{
    public float fieldOfView = 60;
    public static Camera main => GameObject.all.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);
}

public class ParticleSystem : Component
{
    public void Play() { }
    public void Stop() { }
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying;
    public void Stop() => isPlaying = false;
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);

    public void Play()
    {
        isPlaying = true;
        PlayOneShot(clip);
    }
}

public class MeshCollider : Component
{
    public bool convex;
}

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max) { }
}

public static class Time
{
    /// <summary>
    /// Fixed at one sixtieth of a second, unlike Unity, which measures each frame.
    /// </summary>
    public static float deltaTime => 1f / 60;
}

public static class Input
{
    internal static bool held, wasHeld;
    public static bool GetMouseButton(int button) => held;
    public static bool GetMouseButtonUp(int button) => wasHeld && !held;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// The host program's part.
public static class Host
{
    // A frame: Awake and Start of new scripts, Update, coroutines.
    public static void Frame(bool mouseHeld = false)
    {
        Input.held = mouseHeld;
        MonoBehaviour[] scripts = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        foreach (MonoBehaviour script in scripts.Where(s => !s.started))
        {
            script.started = true;
            // Awake and Start run together on the first frame that finds the script, whereas Unity
            // calls Awake as the component is created.
            Call(script, "Awake");
            Call(script, "Start");
        }
        foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeInHierarchy))
        {
            Call(script, "Update");
        }
        // Every yield resumes on the next frame whatever it returns, unlike Unity, which waits out
        // a WaitForSeconds.
        Array.ForEach(scripts, s => s.routines.RemoveAll(routine => !routine.MoveNext()));
        Input.wasHeld = mouseHeld;
    }

    // Destroys every object, as loading another scene does.
    public static void Clear()
    {
        GameObject.all.ForEach(g => g.destroyed = true);
        GameObject.all.Clear();
    }

    internal static void Call(MonoBehaviour script, string methodName) => script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
}
