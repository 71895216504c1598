// Unity's part, second half: a fresh start of the app, the frames, and typed commands turned into
// input. Run it and type commands, one a line; end of input ends the run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Game
{
    /// <summary>
    /// Each settable static field in the assembly that declares guicontrol, with the value it held
    /// at the first Start. Constants and readonly fields are left out, and so are generic type
    /// definitions, whose statics cannot be read without type arguments.
    /// </summary>
    static Dictionary<FieldInfo, object> initial;
    static string screen;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "1280x720");
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>A fresh start on a screen of WIDTHxHEIGHT: the game's statics back at their initial values.</summary>
    public static void Start(string screen)
    {
        Game.screen = screen;
        // Only the first call takes the snapshot, so each restart goes back to those first values.
        // A reference-typed field gets back the same object, which keeps any change made inside
        // it.
        if (initial == null)
            initial = typeof(guicontrol).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        foreach (KeyValuePair<FieldInfo, object> field in initial)
            field.Key.SetValue(null, field.Value);
        // Statics go back first, then Engine.Reset empties the scene, the coroutines and the
        // registered prefabs. The screen is set before the rebuild, since Camera reads Screen for
        // its aspect and its point mapping.
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        Application.isEditor = false;
        string[] size = screen.Split('x');
        Screen.width = int.Parse(size[0]);
        Screen.height = int.Parse(size[1]);
        Scene.Build();
        // One frame, so every behaviour's Start has run before the first command is read.
        Frames(1);
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame();
    }

    /// <summary>
    /// Engine.Frame compares mouseHeld with the previous frame. So after a release, Press(true) is
    /// a button-down frame, a further Press(true) is a drag frame, and Press(false) is the
    /// button-up frame.
    /// </summary>
    static void Press(bool held)
    {
        Input.mouseHeld = held;
        Frames(1);
    }

    public static void Command(string line)
    {
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // The second word names the target; an object made from a prefab also matches with
        // "(Clone)" after its name.
        GameObject target = w.Length > 1 ? GameObject.Find(w[1]) ?? GameObject.Find(w[1] + "(Clone)") : null;
        // A button that shows a panel holds it, so SetActive reaches it though it is inactive.
        if (target == null && w.Length > 3 && w[2] == "SetActive")
            target = Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(o => o.name == w[1]);
        if ((w[0] == "tap" || w[0] == "swipe" || w[0] == "ui") && target == null)
        {
            Console.WriteLine("> no object named " + (w.Length > 1 ? w[1] : "") + " in the scene");
            return;
        }
        switch (w[0])
        {
            case "tap":
                Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
                Press(true);
                Press(false);
                break;
            case "swipe":
                Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
                Press(true);
                // swipe NAME DX DY moves the held pointer by a fifth of (DX, DY) pixels on each of
                // five frames. For example, swipe X 200 0 moves 40 pixels a frame and lets go 200
                // pixels right of the start.
                for (int i = 0; i < 5; i++)
                {
                    Input.mousePosition = Input.mousePosition + new Vector3(Number(w[2]) / 5, Number(w[3]) / 5, 0);
                    Press(true);
                }
                Press(false);
                break;
            case "key":
                // The word must match a KeyCode member, as in "key Escape". Engine.Frame empties
                // Input.keys at its end, so GetKeyDown sees the key for one frame only.
                Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                Frames(1);
                break;
            case "ui":
                try
                {
                    // SetActive with "true" shows the target and any other word hides it;
                    // otherwise the message is sent with an optional string. A failure, even a
                    // missing method word, is logged and the frame still runs.
                    if (w[2] == "SetActive") target.SetActive(w[3] == "true");
                    else if (w.Length > 3) target.SendMessage(w[2], w[3]);
                    else target.SendMessage(w[2]);
                }
                catch (Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); }
                Frames(1);
                break;
            case "wait":
                // Seconds become frames of Engine.frameTime: wait 1 runs 50 frames, and wait 0.01
                // rounds 0.5 to even and runs none. Game time moves by those frames times
                // Time.timeScale.
                Frames((int)Math.Round(Number(w[1]) / Engine.frameTime));
                break;
            case "restart":
                Start(screen);
                break;
            case "show":
                Console.WriteLine("> " + Show());
                break;
            default:
                Console.WriteLine("> unknown command: " + line);
                break;
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>What a player sees: screen, wheel slot, ammo, the Canvas's animation, camera, speed, mirror, safety, jam,
    /// the handgun list's item, the panel that is up and the M32's grenades.</summary>
    public static string Show()
    {
        GameObject telo = GameObject.Find("Telo");
        bool rifle = telo != null && telo.GetComponent<Control_Rifle>() != null;
        string safety = telo == null ? "-" : (rifle ? Control_Rifle.kocnicaOn : Control.kocnicaOn) ? "on" : "off";
        _gameControl game = GameObject.Find("TheGame").GetComponent<_gameControl>();
        string panel = game.panelExit.activeSelf ? "exit" : game.moreGamesPanel.activeSelf ? "more games" : "none";
        // Mirror reads "on" when m00 of the projection is negative, as Mirror.OnEnable makes it by
        // scaling x by -1.
        return string.Format(CultureInfo.InvariantCulture, "screen {0} | slot {1} | ammo {2} | canvas {3} | camera {4} | time {5} | mirror {6} | safety {7} | jam {8}"
            + " | handgun {9} | panel {10} | grenades {11}",
            _gameControl.menuInt, swipeX.pozicija, GameObject.Find("Ammo").GetComponent<UnityEngine.UI.Text>().text,
            GameObject.Find("Canvas").GetComponent<Animator>().state, Camera.main.orthographicSize, Time.timeScale,
            Camera.main.projectionMatrix.m00 < 0 ? "on" : "off", safety, Control.stuck ? "yes" : "no", _gameControl.gunNum, panel, M32_bullets.Bullets);
    }
}
