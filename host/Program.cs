// The start: does the engine player's part. It boots the boot scene, runs frames, feeds touches,
// clicks and keys typed on standard input, and shows what the GUI drew.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    const string BootScene = "SplashScene";

    /// <summary>
    /// Reads options as flag and value pairs, boots the scene, then runs one command per input line
    /// until quit or the end of input; it returns 2 on an unknown option and 0 otherwise.
    /// </summary>
    static int Main(string[] args)
    {
        PlayerPrefs.FilePath = "ninjawizard-prefs.txt";
        // Requiring i + 1 < Length drops a trailing flag that has no value: "--seed" given alone
        // is ignored.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--screen":
                    string[] wh = args[i + 1].Split('x');
                    // "--screen 320x480" gives width 320 and height 480.
                    Screen.width = int.Parse(wh[0]); Screen.height = int.Parse(wh[1]);
                    break;
                case "--prefs": PlayerPrefs.FilePath = args[i + 1]; break;
                case "--seed": UnityEngine.Random.seed = int.Parse(args[i + 1]); break;
                case "--services": WWW.servicesAddress = args[i + 1]; break;
                // Exit code 2 leaves before anything is loaded.
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        // The player's .NET entry point loads the game's scripts so that scene files can name them.
        AppDomain.CurrentDomain.Load(typeof(SplashLoadingScript).Assembly.GetName());
        // The boot scene loads only after all options are applied, so its scripts see the screen
        // size, prefs file, seed and services address.
        Engine.LoadLevelNow(BootScene, false);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are removed, so runs of spaces count as one separator.
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            try
            {
                // quit is checked here and not in Run so it can leave the loop; it then reaches
                // ApplicationQuit just as the end of input does.
                if (w[0] == "quit") break;
                Run(w);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                // Bad numbers, missing arguments and unknown key names are reported and the loop
                // goes on; any other exception ends the program.
                Console.WriteLine("? " + line + " (" + e.Message + ")");
            }
        }
        Engine.ApplicationQuit();
        return 0;
    }

    /// <summary>
    /// The invariant culture makes "12.5" parse the same under any system locale.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// Typed positions count from the top-left, as the `gui` listing shows them; the engine's input counts y up.
    static float Up(string y) { return Screen.height - F(y); }

    /// <summary>
    /// click, tap and key run one frame, so their effect shows in the next gui listing; touch, move
    /// and release leave frames to a frames command.
    /// </summary>
    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "frames": Engine.Frames(int.Parse(w[1])); break;
            case "touch": Input.TouchDown(F(w[1]), Up(w[2])); break;
            case "move": Input.TouchMove(F(w[1]), Up(w[2])); break;
            case "release": Input.TouchUp(); break;
            case "click": Input.Click(F(w[1]), Up(w[2])); Engine.Frame(); break;
            case "tap":
                // The optional second word picks the match counting from 0: "tap button 1" clicks
                // the second item styled button.
                int n = w.Length > 2 ? int.Parse(w[2]) : 0;
                // Items are taken in drawing order, and any whose centre x is not strictly inside
                // the screen is skipped, so n counts only those.
                GuiItem item = GUI.LastFrame.Where(g => g.Style == w[1] && g.Rect.center.x > 0 && g.Rect.center.x < Screen.width).Skip(n).FirstOrDefault();
                if (item == null) { Console.WriteLine("? no GUI item with style " + w[1]); return; }
                // The Rect centre counts y from the top, so it is flipped like Up: centre y 100 on
                // a 480 high screen clicks at 380.
                Input.Click(item.Rect.center.x, Screen.height - item.Rect.center.y);
                Engine.Frame();
                break;
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Engine.Frame(); break;
            // Any word other than yes answers with the negative button.
            case "alert": EtceteraAndroid.answerAlert(w[1] == "yes"); break;
            case "gui":
                foreach (GuiItem g in GUI.LastFrame) Console.WriteLine(g);
                // Disabled textures are left out.
                foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)).Cast<GUITexture>().Where(t => t.enabled))
                {
                    Rect r = t.GetScreenRect();
                    // y is turned to a top-left origin as height minus yMax: a rect with yMax 50
                    // on a 480 high screen prints y 430.
                    Console.WriteLine("GUITexture " + t.name + " (" + r.x.ToString("0") + "," + (Screen.height - r.yMax).ToString("0") + " " + r.width.ToString("0") + "x" + r.height.ToString("0") + ")");
                }
                break;
            case "objects":
                // Starting only from root objects while Print walks the children lists each object
                // once, indented by its depth.
                foreach (GameObject go in Engine.Objects.Where(g => g.transform.parent == null)) Print(go, "");
                break;
            case "prefs":
                // Values are converted invariantly, so floats print with a dot.
                foreach (var kv in PlayerPrefs.All) Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
                break;
            default: Console.WriteLine("? unknown command " + w[0]); break;
        }
    }

    static void Print(GameObject go, string indent)
    {
        Vector3 p = go.transform.position;
        // Transform is left out because every object has one.
        string comps = string.Join(" ", go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name));
        // Untagged, active objects print without a tag or an inactive marker.
        Console.WriteLine(indent + go.name + (go.tag != "Untagged" ? " tag=" + go.tag : "") + (go.active ? "" : " (inactive)") + " at " + p + (comps.Length > 0 ? " [" + comps + "]" : ""));
        foreach (Transform child in go.transform) Print(child.gameObject, indent + "  ");
    }
}
