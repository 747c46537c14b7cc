// The host's part that Unity plays for spAce-Croissant: it builds the named scene (Scenes.cs),
// steps one frame of 1/60 s for each line of standard input, and prints the screen at the end.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.frameEnd = PrintChanges;
        Start(args.Length > 0 ? args[0] : "TitleScene");
        Play(Console.In);
        PrintScreen();
    }

    public static void Start(string scene)
    {
        Engine.buildScene = Scenes.Build;
        Engine.quit = false;
        Engine.LoadScene(scene);
    }

    // A line a frame: the names held (KeyCode names, buttons, Axis=value), and "*N" at the end to hold them for N frames.
    public static void Play(TextReader keys)
    {
        string line;
        while (!Engine.quit && (line = keys.ReadLine()) != null)
        {
            int star = line.LastIndexOf('*');
            int frames = star < 0 ? 1 : int.Parse(line.Substring(star + 1));
            var names = (star < 0 ? line : line.Substring(0, star)).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var axes = names.Select(n => n.Split('=')).Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
            for (int i = 0; i < frames && !Engine.quit; i++) Engine.Step(names, axes);
        }
    }

    static readonly Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();

    // What the frame changed of the texts and sliders on screen.
    static void PrintChanges()
    {
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            string now = o.GetComponent<Text>() is Text t ? $"text \"{t.text}\"" + (t.color.a > 0 ? "" : " transparent") : o.GetComponent<Slider>() is Slider s ? $"slider {s.value}/{s.maxValue}" : null;
            if (now == null || shown.TryGetValue(o, out var before) && before == now) continue;
            shown[o] = now;
            Console.WriteLine($"{o.name}: {now}");
        }
    }

    // Each active object: its place and what it shows.
    static void PrintScreen()
    {
        Console.WriteLine("== screen of " + Engine.sceneName);
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            var p = o.transform.position;
            string shows = o.GetComponent<Text>() is Text t ? $"text \"{t.text}\" alpha {t.color.a:0.##}"
                : o.GetComponent<Slider>() is Slider s ? $"slider {s.value}/{s.maxValue}"
                : o.GetComponent<Button>() is Button b ? (b.colors.normalColor.Equals(Color.yellow) ? "yellow" : "white")
                : o.GetComponent<Renderer>() is Renderer r ? (r.enabled ? "sprite shown" : "sprite hidden")
                : "";
            Console.WriteLine($"{o.name} ({p.x:0.##}, {p.y:0.##}) {shows}");
        }
    }
}
