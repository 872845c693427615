// Stands in for the Unity engine: only what the scripts and their host call.
global using Mathf = System.MathF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// The required types are ignored here, so AddComponent adds none of them, unlike Unity, which adds
/// them.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute { public RequireComponent(params Type[] types) { } }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
}

public record struct Color(float r, float g, float b, float a) { public static Color black => new(0f, 0f, 0f, 1f); }
public record struct Bounds(Vector3 size);
public record Sprite(Bounds bounds);
public class AudioClip;
public class MonoBehaviour : Component;
public class Camera : Component { public static Camera main; public float orthographicSize = 5f, aspect = 16f / 9f; }
public static class Time { public static int frameCount; public static float time; }

public class GameObject
{
    public Transform transform = new();
    internal List<Component> components = [];

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components.Last();
    }

    /// <summary>
    /// This invokes the named method on every component that has one and skips the rest silently,
    /// while Unity by default logs an error when no component has the method.
    /// </summary>
    public void SendMessage(string methodName)
    {
        foreach (var c in components)
            c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(c, null);
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class Transform
{
    public Vector3 position, eulerAngles, localScale = new(1f, 1f, 1f);
    public Vector3 localPosition { get => position; set => position = value; }
    public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
}

public class SpriteRenderer : Component
{
    public bool enabled = true;
    public Color color = new(1f, 1f, 1f, 1f);
    public Sprite sprite;
}

public class AudioSource : Component
{
    public AudioClip clip;
    public float pitch = 1f;
    public bool isPlaying;
    public void Play() => isPlaying = clip != null;
}

public static class Application { public static string streamingAssetsPath = AppContext.BaseDirectory + "StreamingAssets"; public static int targetFrameRate; }

public static class Random
{
    public static float value => System.Random.Shared.NextSingle();
    public static float Range(float min, float max) => min + value * (max - min);
}
