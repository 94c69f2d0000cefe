// Stand-in for the Unity engine, not Unity itself: the scene, the build's levels and the frame
// loop that the console host drives in the engine's place.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>A Box or Button as OnGUI drew it in the last frame.</summary>
public record GuiControl(string kind, Rect rect, string text, GUIStyle style);

public static class Engine
{
    /// <summary>The live GameObjects; prefabs stay outside it.</summary>
    public static readonly List<GameObject> Scene = new List<GameObject>();

    /// <summary>A builder for each build index, registered by the host.</summary>
    public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action>();

    public static readonly List<GuiControl> Gui = new List<GuiControl>();

    public static bool QuitRequested { get; internal set; }

    internal static int? levelToLoad;
    internal static (float x, float y)? click;
    static readonly Dictionary<Object, float> doomed = new Dictionary<Object, float>();

    /// <summary>An asset: not found, updated or destroyed with the scene; Instantiate copies it in.</summary>
    public static GameObject Prefab(string name, string tag = "Untagged")
    {
        var prefab = new GameObject(name) { tag = tag };
        Scene.Remove(prefab);
        return prefab;
    }

    public static void Load(int level)
    {
        Scene.Clear();
        doomed.Clear();
        Levels[level]();
    }

    /// <summary>One frame: Start, Update, the click (a GUI point or a clicked object), OnGUI, then destroys and a level load.</summary>
    public static void Frame(float deltaTime, (float x, float y)? guiClick = null, GameObject clicked = null)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (var script in Scripts().Where(script => !script.started))
        {
            script.started = true;
            Send(script, "Start");
        }
        foreach (var script in Scripts().Where(script => script.started)) Send(script, "Update");
        if (clicked != null)
            foreach (var script in clicked.components.OfType<MonoBehaviour>().ToList()) Send(script, "OnMouseDown");
        click = guiClick;
        Gui.Clear();
        foreach (var script in Scripts()) Send(script, "OnGUI");
        click = null;
        foreach (var obj in doomed.Where(entry => entry.Value <= Time.time).Select(entry => entry.Key).ToList())
        {
            doomed.Remove(obj);
            if (obj is Component component) component.gameObject.components.Remove(component);
            else if (obj is GameObject gameObject) Scene.Remove(gameObject);
        }
        if (levelToLoad is int level)
        {
            levelToLoad = null;
            Load(level);
        }
    }

    internal static void Doom(Object obj, float when) =>
        doomed[obj] = doomed.TryGetValue(obj, out var earlier) ? Math.Min(earlier, when) : when;

    internal static void Send(MonoBehaviour script, string message) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);

    static List<MonoBehaviour> Scripts() => Scene.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
}
