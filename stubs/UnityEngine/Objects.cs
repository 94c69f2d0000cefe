// Stand-in for the Unity engine, not Unity itself: the objects, components and scripts of a scene,
// with only the members that the game's scripts and the console host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name { get; set; }

    /// <summary>Puts a copy of a GameObject into the scene, with its tag, components and field values.</summary>
    public static T Instantiate<T>(T original) where T : Object
    {
        var source = original as GameObject;
        var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
        copy.components.Clear();
        copy.components.AddRange(source.components.Select(component => component.CopyTo(copy)));
        return (T)(Object)copy;
    }

    /// <summary>Takes effect at the end of the frame in which t seconds have passed.</summary>
    public static void Destroy(Object obj, float t = 0f)
    {
        if (obj != null) Engine.Doom(obj, Time.time + t);
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();

    public string tag { get; set; } = "Untagged";

    public GameObject(string name)
    {
        this.name = name;
        components.Add(new Transform { gameObject = this });
        Engine.Scene.Add(this);
    }

    public Transform transform => (Transform)components[0];

    /// <summary>Awake and then OnEnable run at once, as in Unity.</summary>
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        if (component is MonoBehaviour script)
        {
            Engine.Send(script, "Awake");
            Engine.Send(script, "OnEnable");
        }
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public static GameObject Find(string name) => Engine.Scene.FirstOrDefault(found => found.name == name);

    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Scene.Where(found => found.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public Component GetComponent(Type type) => gameObject.components.FirstOrDefault(type.IsInstanceOfType);

    internal Component CopyTo(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

/// <summary>Scripts; the engine finds their messages (Awake, Start, Update, OnGUI...) by name.</summary>
public class MonoBehaviour : Component
{
    internal bool started;
}

/// <summary>No parents here, so the local position is the position.</summary>
public class Transform : Component
{
    public Vector3 position { get; set; }

    public Vector3 localPosition { get => position; set => position = value; }

    public Vector3 eulerAngles { get; set; }

    public void Rotate(Vector3 eulers) => eulerAngles += eulers;
}

public class Sprite : Object
{
}

public class SpriteRenderer : Component
{
    public Sprite sprite { get; set; }

    public Color color { get; set; } = new Color(1f, 1f, 1f);
}
