/*
 * Runs the boot path through the test harness: each test starts from Play.Fresh, loads a scene,
 * advances frames with Engine.Frames and checks the printed lines and PlayerPrefs. The tests cover
 * ads shown or hidden by FULL_GAME, a first run going from the splash to the intro and a later
 * launch going to the menu, splash return codes in MainCoreScript.currentLevel, the intro's skip
 * and timeout, and the analytics session.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void FirstRunShowsAdsPlaysTheSplashThenTheIntroAndLaterTheMenu()
    {
        Play.Fresh();
        Play.Load("SplashScene");
        Engine.Frames(400);
        Assert.True(Play.Printed("[ads] displayAds"));
        Assert.True(Play.Printed("[analytics] session start"));
        Assert.True(Play.Printed("[scene] loaded IntroScene"));
        Assert.Equal(1, PlayerPrefs.GetInt("INTRO"));

        // The second boot is expected to reach the menu, so the INTRO mark left by the first run
        // must survive Relaunch.
        Play.Relaunch();
        Play.Load("SplashScene");
        Engine.Frames(400);
        Assert.True(Play.Printed("[scene] loaded MainMenuScene"));
        Assert.False(Play.Printed("[scene] loaded IntroScene"));
    }

    [Fact]
    public void FullGameHidesAds()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("FULL_GAME", 1);
        Play.Load("SplashScene");
        // Checked with no frame advanced, so the ads choice must already be printed during the
        // load itself.
        Assert.True(Play.Printed("[ads] undisplayAds"));
        Assert.False(Play.Printed("[ads] displayAds"));
    }

    [Fact]
    public void SplashReturnCodeOpensItsPageAndGoesToTheMenu()
    {
        Play.Fresh();
        MainCoreScript.currentLevel = 22;
        Play.Load("SplashScene");
        Engine.Frames(3);
        Assert.Contains("[url] https://apps.example/store/details?id=com.example.ninjawizard", Device.Lines);
        Assert.True(Play.Printed("[scene] loaded MainMenuScene"));
    }

    [Fact]
    public void UnlistedSplashCodePlaysTheSplashAsOnAFirstRun()
    {
        Play.Fresh();
        MainCoreScript.currentLevel = 44;
        Play.Load("SplashScene");
        Engine.Frames(400);
        Assert.False(Play.PrintedStart("[url]"));
        Assert.True(Play.Printed("[scene] loaded IntroScene"));
    }

    [Fact]
    public void IntroSkipsOnATouchOrEndsAfter87Seconds()
    {
        Play.Fresh();
        Play.Load("IntroScene");
        Engine.Frames(5);
        Input.TouchDown(100, 100);
        Engine.Frames(2);
        Assert.True(Play.Printed("[scene] loaded MainMenuScene"));

        Play.Fresh();
        Play.Load("IntroScene");
        // Frame counts are seconds divided by the frame time; with 0.02 s frames that is 4300
        // frames for 86 s and 100 more for 2 s, so only the second step passes 87 s.
        Engine.Frames((int)(86f / Engine.FrameTime));
        Assert.False(Play.Printed("[scene] loaded MainMenuScene"));
        Engine.Frames((int)(2f / Engine.FrameTime));
        Assert.True(Play.Printed("[scene] loaded MainMenuScene"));
    }

    [Fact]
    public void AnalyticsSessionRecordsEventsAndEndsOnQuitOrPause()
    {
        Play.Fresh();
        Play.Load("SplashScene");
        Engine.Frames(1);
        FlurryManager.FlurryDeadEvent();
        Assert.True(Play.Printed("[analytics] event DEAD"));
        Engine.ApplicationQuit();
        Assert.True(Play.Printed("[analytics] event ENDGAME"));
        Assert.True(Play.Printed("[analytics] session end"));

        Play.Fresh();
        Play.Load("SplashScene");
        Engine.Frames(1);
        Engine.ApplicationPause(true);
        Assert.True(Play.Printed("[analytics] session end"));
        Engine.ApplicationPause(false);
        Engine.Frames(1);
        // One start comes from the first boot and one from the resume, so a pause ends the session
        // and unpausing opens a new one.
        Assert.Equal(2, Device.Lines.Count(l => l == "[analytics] session start"));
    }
}
