/*
 * Runs the game as a text session. An optional first argument goes to PlayerPrefs.UseFile before
 * any scene exists. The splash scene then loads, and each input line is read as one command until
 * input ends, quit is typed or HasQuit turns true. Click and back each advance one frame
 * afterwards, while show only prints.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes, loads "splash", then plays the game from typed commands.
/// </summary>
public static class Program {
    const float FrameTime = 1f / 60;

    public static void Main(string[] args) {
        if (args.Length > 0) {
            PlayerPrefs.UseFile(args[0]);
        }
        Scenes.Register();
        Engine.Load("splash");

        string line;
        // HasQuit is tested before reading, so a quit set off by the previous command ends the
        // loop without waiting for another line.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null) {
            // The line splits into the command and the rest, so "click  Retry" gives "click" and "
            // Retry", which is trimmed below to "Retry".
            string[] words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0]) {
                case "show":
                    Show();
                    break;
                case "click":
                    if (!Engine.Click(argument)) {
                        Console.WriteLine("no button " + argument + " to click");
                    }
                    // The frame lets what the click set off, such as a requested scene change,
                    // take effect before the next command; it runs even when no button matched.
                    Engine.Frame(FrameTime);
                    break;
                case "back":
                    Engine.Press(KeyCode.Escape);
                    Engine.Frame(FrameTime);
                    break;
                case "wait":
                    float seconds;
                    // Invariant culture makes "0.5" parse the same in any locale; "wait 2" becomes
                    // 120 frames of a sixtieth of a second.
                    if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
                        Engine.Run(seconds);
                    } else {
                        Console.WriteLine("wait takes a number of seconds");
                    }
                    break;
                case "quit":
                    return;
                case "":
                    break;
                default:
                    Console.WriteLine("commands: show, click NAME, back, wait SECONDS, quit");
                    break;
            }
        }
    }

    /// <summary>
    /// Lists each active object on the 480 x 800 screen that has a Text, a Button or an Image with
    /// a sprite.
    /// </summary>
    static void Show() {
        Console.WriteLine("[" + Application.loadedLevelName + "]");
        foreach (GameObject item in Engine.Objects.Where(o => o.activeInHierarchy)) {
            Vector3 position = item.transform.position;
            // Only on-screen positions are kept, so the intro panel at x 720 and the game-over
            // panel at y -401 are skipped together with their children.
            if (position.x < 0 || position.x > Screen.width || position.y < 0 || position.y > Screen.height) {
                continue;
            }
            Text text = item.GetComponent<Text>();
            Button button = item.GetComponent<Button>();
            Image image = item.GetComponent<Image>();
            if (text == null && button == null && (image == null || image.sprite == null)) {
                continue;
            }
            string entry = item.name;
            // A disabled Retry button prints as Retry [button, disabled] (Retry), because
            // MakeButton gives each button a sprite with its own name.
            if (button != null) entry += " [button" + (button.interactable ? "" : ", disabled") + "]";
            if (text != null) entry += " \"" + text.text.Replace("\n", " ") + "\"";
            if (image != null && image.sprite != null) entry += " (" + image.sprite.name + ")";
            Console.WriteLine(entry);
        }
    }
}
