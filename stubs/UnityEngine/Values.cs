// Stand-in for the Unity engine, not Unity itself: values, GUI, input-free statics and maths,
// with only the members that the game's scripts and the console host call. It draws nothing.
using System;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static float Distance(Vector3 a, Vector3 b) =>
        MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

    /// <summary>t is clamped to 0..1.</summary>
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b + a * -1f) * Math.Clamp(t, 0f, 1f);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        a = 1f;
    }

    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }

    public override string ToString() => $"({x}, {y}, {width} x {height})";
}

public class GUIStyle
{
    public string name { get; set; }

    public int fontSize { get; set; }
}

/// <summary>Keeps each control in Engine.Gui; a Button is pressed when the frame's click falls in its rect.</summary>
public static class GUI
{
    public static void Box(Rect position, string text, GUIStyle style) => Engine.Gui.Add(new GuiControl("Box", position, text, style));

    public static bool Button(Rect position, string text, GUIStyle style)
    {
        Engine.Gui.Add(new GuiControl("Button", position, text, style));
        return Engine.click is (float x, float y) && x >= position.x && x < position.x + position.width
            && y >= position.y && y < position.y + position.height;
    }
}

/// <summary>Set by the host.</summary>
public static class Screen
{
    public static int width { get; set; }

    public static int height { get; set; }
}

public static class Mathf
{
    public static int Min(int a, int b) => Math.Min(a, b);

    public static int FloorToInt(float f) => (int)MathF.Floor(f);

    /// <summary>Halves go to the even number, as in Unity.</summary>
    public static float Round(float f) => MathF.Round(f);
}

public static class Random
{
    static readonly System.Random generator = new System.Random();

    /// <summary>max is left out.</summary>
    public static int Range(int min, int max) => generator.Next(min, max);

    /// <summary>Both ends are in.</summary>
    public static float Range(float min, float max) => min + (max - min) * (float)generator.NextDouble();

    public static Vector3 insideUnitSphere
    {
        get
        {
            Vector3 point;
            do point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
            while (Vector3.Distance(point, new Vector3(0f, 0f, 0f)) > 1f);
            return point;
        }
    }
}

/// <summary>Advanced by Engine.Frame.</summary>
public static class Time
{
    public static float time { get; internal set; }

    public static float deltaTime { get; internal set; }
}

public static class Application
{
    /// <summary>The level is loaded at the end of the frame.</summary>
    public static void LoadLevel(int index) => Engine.levelToLoad = index;

    public static void Quit() => Engine.QuitRequested = true;
}
