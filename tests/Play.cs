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

    public static void Load(string scene) { Engine.LoadLevelNow(scene, false); }
    public static bool Printed(string line) { return Device.Lines.Contains(line); }
    public static bool PrintedStart(string start) { return Device.Lines.Any(l => l.StartsWith(start)); }
}
