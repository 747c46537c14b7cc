using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays example/'s scenes through its own input, as `dotnet run --project example` does.
static class Game
{
    public static void Start(string scene) => Program.Start(scene);

    public static void Play(string keys) => Program.Play(new StringReader(keys));

    // One frame at a time with these keys held, until done after a frame (60 s at the most).
    public static void PlayUntil(string keys, Func<bool> done)
    {
        // After 3600 frames this returns without failing, so the test must still assert what done
        // checked.
        for (int i = 0; i < 3600; i++)
        {
            Play(keys);
            if (done()) return;
        }
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // What the run printed: Debug.Log lines, clips played, scenes loaded.
    public static string Printed(Action run)
    {
        // Console.Out is put back in finally, so a failing assertion inside run doesn't leave
        // later output going to this writer.
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { run(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }
}
