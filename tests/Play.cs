/*
 * Test helpers that drive a game scene from outside. Load clears PlayerPrefs, seeds the mode
 * prefs, captures console output and then loads the scene through Engine; the other helpers read
 * UI texts and prefs, advance time and click buttons. Output is shared static state that each Load
 * replaces, so Count and Printed only see what was written since the latest Load. Answer reads the
 * question on screen, works out the answer and clicks a button.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the player does: loads a scene from the player's registry, runs frames,
/// clicks buttons and reads the screen.
/// </summary>
static class Play {
    /// <summary>
    /// Null until the first Load, so Count and Printed need a Load before them.
    /// </summary>
    public static StringWriter Output;

    /// <summary>Loads a scene with fresh PlayerPrefs, as if chosen in selectmode with this mode.</summary>
    public static void Load(string scene, string mode = null, int param1 = 1, params (string key, int value)[] prefs) {
        Scenes.Register();
        // Clearing before seeding keeps prefs from an earlier test out of this one.
        PlayerPrefs.DeleteAll();
        if (mode != null) {
            PlayerPrefs.SetString("nextscenemodename", mode);
            PlayerPrefs.SetInt("nextsceneparam1", param1);
        }
        foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
        Output = new StringWriter();
        Console.SetOut(Output);
        Engine.Load(scene);
    }

    public static GameObject Find(string name) { return Engine.Find(name); }
    public static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    public static void Wait(float seconds) { Engine.Run(seconds); }
    /// <summary>
    /// Matches whole lines after trimming trailing whitespace, so a stray '\r' still matches;
    /// Printed matches any substring instead.
    /// </summary>
    public static int Count(string line) { return Output.ToString().Split('\n').Count(l => l.TrimEnd() == line); }
    public static bool Printed(string text) { return Output.ToString().Contains(text); }

    public static void Click(string name) {
        // Fails the test when Engine.Click returns false, then advances one 1/60 s frame.
        Assert.True(Engine.Click(name), "no button " + name);
        Engine.Frame(1f / 60);
    }

    /// <summary>
    /// Takes the trailing integer, sign included: "= -12" gives -12; text not ending in digits
    /// leaves an empty match, and int.Parse throws.
    /// </summary>
    static int Number(string text) { return int.Parse(Regex.Match(text, "-?[0-9]+$").Value); }

    /// <summary>Answers the question on screen, rightly or not, worked out from its texts.</summary>
    public static void Answer(bool right) {
        string scene = Application.loadedLevelName;
        if (scene == "quickcalculate") {
            string[] left = Text("Left").Split(' ');
            int a = int.Parse(left[0]), b = int.Parse(left[2]);
            // Any operator other than + or - is taken as multiplication.
            int value = left[1] == "+" ? a + b : left[1] == "-" ? a - b : a * b;
            int shown = Number(Text("Right"));
            string correct = value < shown ? "Less" : value == shown ? "Equal" : "Greater";
            // A wrong answer clicks Greater when Less is correct, otherwise Less: for 3 + 4
            // against 9, 7 < 9 gives Less, so it clicks Greater.
            Click(right ? correct : correct == "Less" ? "Greater" : "Less");
        } else if (scene == "quickcalculate2") {
            string[] left = Text("Left").Trim().Split(' ');
            int a = int.Parse(left[0]), b = Number(Text("Right"));
            // Solves for the unknown: "5 - ?" against "= 2" gives 5 - 2 = 3; a product uses
            // integer division.
            int x = left[1] == "+" ? b - a : left[1] == "-" ? a - b : b / a;
            // Picks the first option whose number equals x when right, or differs from it when
            // not; First throws if none fits.
            Click(new[] { "Option1", "Option2", "Option3" }.First(o => (Number(Text(o + "Text")) == x) == right));
        } else {
            string[] tap = new[] { "Number1", "Number2", "Number3", "Number4" }.OrderBy(n => Number(Text(n + "Text"))).ToArray();
            // Any param1 other than 1 means descending order.
            if (Pref("nextsceneparam1") != 1) Array.Reverse(tap);
            // A wrong answer taps only the second button of the expected order, out of turn as a
            // first tap.
            if (!right) tap = new[] { tap[1] };
            foreach (string name in tap) Click(name);
        }
    }
}
