// A plain stand-in for the Unity engine, which can't run here: only what src/ and the start call,
// and a player loop. Its UI part is UnityEngine.UI.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component
{
    public Vector3 position;
}

public class GameObject
{
    public string name;
    public string tag;
    public bool activeSelf = true;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        PlayerLoop.objects.Add(this);
    }

    /// <summary>
    /// Only sets the flag; unlike Unity, no OnEnable or OnDisable is sent to the object's
    /// components.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        PlayerLoop.Send(component, "Awake");
        return component;
    }
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine);

    /// <summary>
    /// Gives an empty object with only the name and position; Unity copies every component and
    /// child of the original.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var clone = new GameObject(original.name + "(Clone)");
        clone.transform.position = position;
        Console.WriteLine("Spawned " + clone.name);
        return clone;
    }

    /// <summary>
    /// Removes the object from the loop at once; Unity waits until the end of the frame and sends
    /// OnDestroy first.
    /// </summary>
    public static void Destroy(GameObject obj) => PlayerLoop.objects.Remove(obj);

    /// <summary>
    /// Does nothing here, where there is no scene loading; in Unity it keeps the object alive
    /// across scene loads.
    /// </summary>
    public static void DontDestroyOnLoad(GameObject target)
    {
    }
}

public static class PlayerLoop
{
    public static readonly List<GameObject> objects = new();
    private static readonly List<(IEnumerator routine, float resumeAt)> waiting = new();
    private static float time;

    public static void Reset()
    {
        objects.Clear();
        waiting.Clear();
        Time.timeScale = 1f;
    }

    public static void Frame(float step)
    {
        Time.deltaTime = step * Time.timeScale;
        time += Time.deltaTime;
        var active = objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
        foreach (var behaviour in active.OfType<MonoBehaviour>().Where(b => !b.started))
        {
            behaviour.started = true;
            Send(behaviour, "Start");
        }
        var colliders = Time.timeScale > 0f ? active.OfType<Collider2D>().ToList() : new();
        foreach (var a in colliders)
        {
            // The two overlap when a step of both radii lands on the other.
            foreach (var b in colliders.Where(b => b != a && Vector3.MoveTowards(a.transform.position, b.transform.position, a.radius + b.radius) == b.transform.position))
            {
                a.gameObject.components.ToList().ForEach(c => Send(c, "OnTriggerStay2D", b));
            }
        }
        active.ForEach(c => Send(c, "Update"));
        foreach (var due in waiting.Where(w => w.resumeAt <= time).ToList())
        {
            waiting.Remove(due);
            Resume(due.routine);
        }
    }

    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            waiting.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
        }
    }

    internal static void Send(Component component, string message, params object[] args)
    {
        component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
    }
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
        float distance = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
        if (distance <= maxDistanceDelta)
        {
            return target;
        }
        float t = maxDistanceDelta / distance;
        return new Vector3(current.x + dx * t, current.y + dy * t, current.z + dz * t);
    }
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Time
{
    public static float deltaTime;
    public static float timeScale = 1f;
}

public static class Mathf
{
    public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
}

/// <summary>Keeps its ints in PlayerPrefs.txt in the current folder.</summary>
public static class PlayerPrefs
{
    private const string FileName = "PlayerPrefs.txt";

    private static Dictionary<string, int> Read() => File.Exists(FileName) ? File.ReadLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

    public static int GetInt(string key, int defaultValue) => Read().GetValueOrDefault(key, defaultValue);

    public static void SetInt(string key, int value)
    {
        var prefs = Read();
        prefs[key] = value;
        File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static void OpenURL(string url) => Console.WriteLine("Browser opens: " + url);
}

public enum AnimatorUpdateMode
{
    Normal,
    UnscaledTime
}

public class Animator : Component
{
    public AnimatorUpdateMode updateMode;
    private readonly Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class AudioSource : Component
{
    public void Play() => Console.WriteLine("Sound: " + gameObject.name);
}

public class Canvas : Component
{
}

public class Collider2D : Component
{
    public float radius;
}

public record WaitForSeconds(float seconds);
