// The console host: plays the engine's part for the game's scripts. It loads scene 0, runs frames,
// takes typed clicks and prints each frame's GUI and scene objects as text.
using System;
using System.Globalization;
using UnityEngine;

// Each frame advances game time by 0.02 s, so "wait 1" runs Math.Round(1 / 0.02) = 50 frames.
const float frameTime = 0.02f;
const string commands = "commands: wait S | click X Y | click NAME";

Scenes.Register();
Engine.Load(0);
// One frame before the first print runs Start on the title's scripts and fills the GUI list.
Engine.Frame(frameTime);
Show();
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    // Splits into at most two words, the command and the rest, so a name with spaces such as "game
    // runner" stays whole as the click target.
    var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    var target = words.Length == 2 ? words[1] : "";
    var point = target.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A target of two numbers is read as a GUI point before any name lookup is tried.
    if (words.Length == 2 && words[0] == "wait" && Number(target, out var seconds))
        for (int frame = 0; frame < Math.Round(seconds / frameTime) && !Engine.QuitRequested; frame++) Engine.Frame(frameTime);
    else if (words.Length == 2 && words[0] == "click" && point.Length == 2 && Number(point[0], out var x) && Number(point[1], out var y))
        Engine.Frame(frameTime, (x, y));
    else if (words.Length == 2 && words[0] == "click" && GameObject.Find(target) is GameObject clicked)
        Engine.Frame(frameTime, clicked: clicked);
    else
    {
        Console.WriteLine(commands);
        // Unknown input runs no frame and prints no scene.
        continue;
    }
    Show();
}

// Invariant culture keeps "0.5" a decimal whatever the machine's locale.
static bool Number(string text, out float value) => float.TryParse(text, CultureInfo.InvariantCulture, out value);

static void Show()
{
    Console.WriteLine($"--- frame at {Time.time:F2} s");
    foreach (var control in Engine.Gui)
        Console.WriteLine($"{control.kind} {control.rect} \"{control.text}\"{(control.style?.name is string style ? " [" + style + "]" : "")}");
    foreach (var gameObject in Engine.Scene)
    {
        var look = gameObject.GetComponent<SpriteRenderer>();
        Console.WriteLine($"{gameObject.name} ({gameObject.tag}) at {gameObject.transform.position}"
            + (look == null ? "" : $" sprite {look.sprite?.name} color {look.color}"));
    }
}
