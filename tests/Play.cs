using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Starts each test on a fresh engine, with its own prefs file, as the host does.
static class Play
{
    public static void Fresh()
    {
        Engine.Reset();
        Device.Echo = false;
        Device.Lines.Clear();
        string prefs = Path.Combine(Path.GetTempPath(), "nw-test-" + System.Guid.NewGuid().ToString("N") + ".prefs");
        PlayerPrefs.FilePath = prefs;
        MainCoreScript.currentLevel = 0;
        FlurryManager.isSessionStart = false;
        Random.seed = 1;
    }

    /// Starts the game anew on the same prefs file, as a second launch does.
    public static void Relaunch()
    {
        string prefs = PlayerPrefs.FilePath;
        Engine.ApplicationQuit();
        Fresh();
        PlayerPrefs.FilePath = prefs;
    }

    /// Clicks the centre of a GUI item drawn last frame, then lets two frames pass.
    public static void Tap(GuiItem item)
    {
        Input.Click(item.Rect.center.x, Screen.height - item.Rect.center.y);
        Engine.Frames(2);
    }

    /// Taps the n-th item on screen drawn last frame with this style.
    public static void Tap(string style, int n = 0)
    {
        Tap(GUI.LastFrame.Where(g => g.Style == style && g.Rect.center.x > 0 && g.Rect.center.x < Screen.width).ElementAt(n));
    }

    /// Boots as the game does (the boot scene registers the strings), then opens the main menu.
    public static void Menu(int frames = 60)
    {
        Load("SplashScene");
        Load("MainMenuScene");
        Engine.Frames(frames);
    }

    public static void Load(string scene) { Engine.LoadLevelNow(scene, false); }
    public static bool Printed(string line) { return Device.Lines.Contains(line); }
    public static bool PrintedStart(string start) { return Device.Lines.Any(l => l.StartsWith(start)); }
}
