/*
 * Starts the headless game and drives it from standard input. Main parses options and fixes the
 * culture, data path, quality names and random seed. It then builds Assets, registers each scene
 * builder and loads the load scene. After that it reads one command per line; Run handles each by
 * pressing UI, changing input or advancing frames through Host.Frame. The loop stops on quit, end
 * of input or a host quit request, and Find and TextOf look up active objects by name in
 * Host.Objects order.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: does Unity's part (player settings, scenes, assets, the frame loop) and reads typed commands.
static class Program {
    const string Usage = "usage: Example [--data DIR] [--seed N] < commands";

    static int Main(string[] args) {
        string data = "save";
        int seed = Environment.TickCount;
        for (int i = 0; i < args.Length; i++) {
            // Both options need a value; an unknown word, a missing value or a seed that is not a
            // number, such as --seed abc, prints usage and exits with 2.
            if (i + 1 < args.Length && args[i] == "--data") data = args[++i];
            else if (i + 1 < args.Length && args[i] == "--seed" && int.TryParse(args[i + 1], out seed)) i++;
            else { Console.Error.WriteLine(Usage); return 2; }
        }
        // The invariant culture makes number parsing and item texts independent of the machine's
        // locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Directory.CreateDirectory(data);
        Application.persistentDataPath = Path.GetFullPath(data);
        Application.productName = "Bass Tournament";
        Application.version = "1.0";
        QualitySettings.names = new[] { "Low", "Medium", "High" };
        // The same seed gives the same UnityEngine.Random sequence, so a command script replays
        // the same way.
        UnityEngine.Random.InitState(seed);

        // Assets is built first because the scene builders read its arrays, and every scene is
        // registered before the first load.
        Assets.Build();
        Host.RegisterScene((int)BaseScene.Load, MenuScenes.Load);
        Host.RegisterScene((int)BaseScene.Menu, MenuScenes.Menu);
        Host.RegisterScene((int)BaseScene.GameOver, PlayScenes.GameOver);
        Host.RegisterScene((int)BaseScene.Manager, MenuScenes.Manager);
        Host.RegisterScene((int)BaseScene.LevelLoader, PlayScenes.LevelLoader);
        Host.RegisterScene((int)BaseScene.Player, PlayScenes.Player);
        SceneManager.LoadScene((int)BaseScene.Load);

        for (string line; !Host.QuitRequested && (line = Console.ReadLine()) != null;) {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without an echo.
            if (line == "" || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try {
                if (!Run(line)) break;
            } catch (Exception e) {
                // A failing command is logged and the next line still runs.
                Debug.LogException(e);
            }
        }
        Host.Shutdown();
        return 0;
    }

    static bool Run(string line) {
        // The first word is the command and the rest is its argument.
        string cmd = Split(line, out string arg);
        switch (cmd) {
            case "click":
                var button = Find<Button>(arg);
                if (button == null) Console.WriteLine("no button " + arg);
                else if (!button.interactable) Console.WriteLine(arg + " is not interactable");
                else button.Press();
                // A frame passes even when the button was missing or not interactable.
                Frames(1);
                break;
            case "select":
                // The dropdown name is the first word, so it cannot hold spaces. The option is
                // matched by exact text first, else read as an index, e.g. select RodDropdown Pro
                // Rod or select RodDropdown 1.
                var dropdown = Find<TMP_Dropdown>(Split(arg, out string option));
                int index = dropdown == null ? -1 : dropdown.options.FindIndex(o => o.text == option);
                if (dropdown == null) Console.WriteLine("no dropdown " + arg);
                else if (index < 0 && !int.TryParse(option, out index)) Console.WriteLine("no option " + option);
                else dropdown.value = index;
                Frames(1);
                break;
            case "type":
                string name = Split(arg, out string text);
                var field = Find<Graphic>(name);
                // Sets TMP or legacy text directly, without advancing a frame.
                if (field is TMP_Text tmp) tmp.text = text;
                else if (field is Text plain) plain.text = text;
                else Console.WriteLine("no text " + name);
                break;
            case "tap":
                // A tap holds the mouse for one frame and releases it for one more.
                Host.MouseButton = true;
                Frames(1);
                Host.MouseButton = false;
                Frames(1);
                break;
            case "hold":
                Host.MouseButton = true;
                Frames(Seconds(arg));
                // Hold releases without an extra frame afterwards.
                Host.MouseButton = false;
                break;
            case "wait":
                Frames(Seconds(arg));
                break;
            case "event":
                UIManager.SendGameEvent(arg);
                Frames(1);
                break;
            case "show":
                // Only active objects count, and the first one in Host.Objects order wins.
                var shown = Host.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == arg);
                Console.WriteLine(shown == null ? "no object " + arg : arg + ": " + TextOf(shown));
                break;
            case "list":
                List();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command " + cmd + " (click, select, type, tap, hold, wait, event, show, list, quit)");
                break;
        }
        return true;
    }

    /// <summary>
    /// Splits at the first space: click Pause Button 50 gives click and Pause Button 50; with no
    /// space the rest is empty.
    /// </summary>
    static string Split(string s, out string rest) {
        int space = s.IndexOf(' ');
        rest = space < 0 ? "" : s.Substring(space + 1).Trim();
        return space < 0 ? s : s.Substring(0, space);
    }

    /// <summary>
    /// Converts seconds to frames, rounded to the nearest whole number with ties going to even, as
    /// Math.Round does by default.
    /// </summary>
    static int Seconds(string s) => (int)Math.Round(float.Parse(s, CultureInfo.InvariantCulture) / Host.FrameStep);

    static void Frames(int n) {
        // Stops early if the host asks to quit.
        for (int i = 0; i < n && !Host.QuitRequested; i++) Host.Frame();
    }

    static T Find<T>(string name) where T : Component =>
        Host.Objects.Where(g => g.activeInHierarchy && g.name == name).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    // The object's text (or its children's), the option a dropdown shows, a line's state, ends and width,
    // or else the object's position.
    static string TextOf(GameObject go) {
        var dropdown = go.GetComponent<TMP_Dropdown>();
        // A dropdown with no options shows an empty string.
        if (dropdown != null) return dropdown.options.Count > 0 ? dropdown.options[dropdown.value].text : "";
        var line = go.GetComponent<LineRenderer>();
        if (line != null) return (line.enabled ? "drawn " : "hidden ") + line.GetPosition(0) + " to " + line.GetPosition(1) + " width " + line.startWidth;
        var tmp = go.GetComponentInChildren<TMP_Text>();
        var plain = go.GetComponentInChildren<Text>();
        if (tmp == null && plain == null) return go.transform.position.ToString();
        // TMP text wins over legacy text; newlines become | so each reply stays on one line.
        string text = tmp != null ? tmp.text : plain.text;
        return text.Replace("\n", " | ");
    }

    // The active buttons (off = not interactable), dropdowns with their options and texts, in creation order.
    static void List() {
        foreach (var go in Host.Objects.Where(g => g.activeInHierarchy)) {
            var button = go.GetComponent<Button>();
            var dropdown = go.GetComponent<TMP_Dropdown>();
            // Only the object's own text components decide this, though TextOf then also reads its
            // children.
            var text = go.GetComponent<TMP_Text>() != null || go.GetComponent<Text>() != null ? TextOf(go) : null;
            if (button != null)
                Console.WriteLine("button " + go.name + (button.interactable ? "" : " (off)") + (text != null ? ": " + text : ""));
            else if (dropdown != null)
                Console.WriteLine("dropdown " + go.name + " = " + TextOf(go) + " [" + string.Join(" | ", dropdown.options.Select(o => o.text)) + "]");
            else if (text != null)
                Console.WriteLine("text " + go.name + ": " + text);
        }
    }
}
