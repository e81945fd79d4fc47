// A plain stand-in for the Unity engine and its Android bridge, hosts these machines lack: only what
// src/ calls. Player, its own, holds the build settings' scenes and runs the frame. No Java runs:
// each Android call is printed, and an object answer is another such stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool kept;
    public static void DontDestroyOnLoad(Object target) => target.kept = true;
}

public class GameObject : Object
{
    public bool activeInHierarchy { get; private set; } = true;
    internal readonly List<Component> components = new();
    public Transform transform = new();
    public GameObject() => Player.objects.Add(this);
    public void SetActive(bool value) => activeInHierarchy = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new() { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    /// <summary>
    /// Searches only this object's own components; Unity also searches its children.
    /// </summary>
    public T GetComponentInChildren<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component
{
    internal bool started;
    readonly Dictionary<IEnumerator, float> routines = new();

    public void StartCoroutine(IEnumerator routine)
    {
        // A routine that yields anything but WaitForSeconds is due at once, so one started in
        // Start or Update resumes in that same frame's Resume pass, while Unity waits until the
        // next frame.
        if (routine.MoveNext()) routines[routine] = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        else routines.Remove(routine);
    }

    /// <summary>
    /// Finds only non-public methods, so a public Start or Update is never called; Unity calls them
    /// whatever their access.
    /// </summary>
    internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);

    internal void Resume()
    {
        foreach (IEnumerator routine in routines.Where(r => r.Value <= Time.time).Select(r => r.Key).ToList()) StartCoroutine(routine);
    }
}

public record WaitForSeconds(float seconds);

public class Transform
{
    public Vector3 localScale = new(1, 1, 1), eulerAngles;
    public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 way = target + current * -1;
        float distance = MathF.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
        return distance <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / distance);
    }
}

public record struct Color(float r, float g, float b, float a);

public static class Time { public static float deltaTime, time; }

public static class Random
{
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class PlayerPrefs
{
    static readonly Dictionary<string, float> values = new();
    public static int GetInt(string key) => (int)GetFloat(key);
    public static void SetInt(string key, int value) => values[key] = value;
    public static float GetFloat(string key) => values.GetValueOrDefault(key);
    public static void SetFloat(string key, float value) => values[key] = value;
}

public static class AudioListener { public static float volume = 1; }

public static class Application
{
    public static event Action quitting;
    public static void Quit() => quitting?.Invoke();
}

public static class Player
{
    internal static readonly List<GameObject> objects = new();
    public static Action[] scenes;
    public static int scene;

    public static void Launch(params Action[] builders)
    {
        objects.Clear();
        scenes = builders;
        SceneManagement.SceneManager.LoadScene(0);
    }

    public static void Frame(float deltaTime)
    {
        Time.time += Time.deltaTime = deltaTime;
        foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Send("Start");
        }
        // Inactive objects still get Start and Update here; Unity skips them.
        foreach (MonoBehaviour behaviour in Live()) behaviour.Send("Update");
        foreach (MonoBehaviour behaviour in Live()) behaviour.Resume();
    }

    // Passes over a behaviour whose object a scene load dropped during the frame.
    static IEnumerable<MonoBehaviour> Live() =>
        objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList().Where(b => objects.Contains(b.gameObject));
}

public class AndroidJavaObject
{
    readonly string name;
    public AndroidJavaObject(string className) => name = className;
    public override string ToString() => name;
    public void Call(string methodName, params object[] args) => Print(methodName, args);
    public T Call<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(Print(methodName, args));
    public void CallStatic(string methodName, params object[] args) => Print(methodName, args);
    public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(name + "." + fieldName);

    string Print(string methodName, object[] args)
    {
        string call = name + "." + methodName + "(" + string.Join(", ", args) + ")";
        Debug.Log(call);
        return call;
    }
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className) { }
}
