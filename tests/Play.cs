using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scene afresh and drives it by the example's own commands.</summary>
static class Play
{
    public static string Run(params string[] commands) { return RunOn("1280x720", commands); }

    public static string RunOn(string screen, params string[] commands)
    {
        UnityEngine.PlayerPrefs.DeleteAll();
        return Capture(() => Game.Start(screen), commands);
    }

    /// <summary>More commands in the same run.</summary>
    public static string More(params string[] commands) { return Capture(() => { }, commands); }

    static string Capture(Action start, string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            start();
            foreach (string c in commands) Game.Command(c);
        }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>From the main menu through the wheel to the weapon of a slot.</summary>
    public static string[] Weapon(int slot, params string[] then)
    {
        List<string> c = new List<string> { "wait 0.5", "tap HandGunsButtOn", "wait 0.5" };
        c.AddRange(Enumerable.Repeat(slot > 5 ? "swipe MeniRotate 200 0" : "swipe MeniRotate -200 0", Math.Abs(slot - 5)));
        c.AddRange(new[] { "tap MeniRotate", "wait 0.6" });
        c.AddRange(then);
        return c.ToArray();
    }

    /// <summary>A pistol (slot 4) with a round chambered.</summary>
    public static string[] Pistol(params string[] then) { return Weapon(4, new[] { "ui Canvas repetir" }.Concat(then).ToArray()); }

    public static string Fire = "ui Canvas shot", Release = "ui Canvas ShotUp";
}
