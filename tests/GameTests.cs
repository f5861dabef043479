/*
 * Plays rounds of the game scene through the test harness and checks what the player would see.
 * SpellScreen boots to the menu with the given PlayerPrefs, dismisses the alert, taps Start and
 * waits for GameBuilderScript to finish loading, so most tests begin on the spell selection
 * screen. Hold, Centre and TapSpell turn GUI texture positions and last-frame GUI draws into
 * touches and clicks. The tests cover spell choice and charges, power-ups, the pad, the camera,
 * damage and death, pause buttons, victory times and the frame-rate watchdog, and every test ends
 * by asserting Engine.Errors is empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// Boots, opens the menu, says no to any welcome and taps Start; returns once the spell screen is up.
    internal static void SpellScreen(params string[] prefs)
    {
        Play.Fresh();
        // Each pref is "KEY=VALUE" with an integer value; for example, "FIRE_NUM=3" stores 3 under
        // FIRE_NUM. A string without '=' throws at kv[1], and a value that is not an integer
        // throws in int.Parse.
        foreach (string p in prefs) { string[] kv = p.Split('='); PlayerPrefs.SetInt(kv[0], int.Parse(kv[1])); }
        Play.Menu();
        EtceteraAndroid.answerAlert(false);
        Play.Tap("BtnStart");
        // Waits at most 300 frames for the loading flag and then goes on regardless, so a load
        // that never finishes shows up as failures in the caller's asserts.
        for (int i = 0; i < 300 && !GameBuilderScript.s_isDoneLoading; i++) Engine.Frame();
        Engine.Frames(3);
    }

    /// <summary>
    /// Touches at one point and moves to another, holds for the given frames, then releases and
    /// runs one extra frame so the release is handled.
    /// </summary>
    static void Hold(Vector2 at, Vector2 to, int frames)
    {
        Input.TouchDown(at.x, at.y);
        Input.TouchMove(to.x, to.y);
        Engine.Frames(frames);
        Input.TouchUp();
        Engine.Frames(1);
    }

    static Vector2 Centre(string objectPath)
    {
        return GameObject.Find(objectPath).GetComponent<GUITexture>().GetScreenRect().center;
    }

    /// <summary>
    /// A draw whose centre lies at or left of 0, or at or past the screen width, counts as not
    /// shown, even when it has the wanted style.
    /// </summary>
    static bool Shown(string style) { return GUI.LastFrame.Any(g => g.Style == style && g.Rect.center.x > 0 && g.Rect.center.x < Screen.width); }
    internal static NinjaWizardScript Hero { get { return GameObject.FindWithTag("NinjaWizardTag").GetComponent<NinjaWizardScript>(); } }

    [Fact]
    public void StartShowsTheTutorialThenTheSpellScreenAndPlayStartsWithThePickedSpells()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("IS_FIRE_PURCHASED", 1);
        PlayerPrefs.SetInt("IS_HEAL_PURCHASED", 1);
        Play.Menu();
        EtceteraAndroid.answerAlert(false);
        Play.Tap("BtnStart");
        // Checked right after the tap with no frame run, so the tutorial must be drawn in the same
        // frame as the tap.
        Assert.Contains(GUI.LastFrame, g => g.Kind == "DrawTexture" && g.Text.StartsWith("<tutorial"));
        Engine.Frames(60);
        Assert.NotNull(GameObject.Find("border(Clone)"));
        Assert.DoesNotContain(GUI.LastFrame, g => g.Text.StartsWith("<tutorial"));
        Assert.True(Shown("BgSpells") && PauseScript.s_isPause);

        Play.Tap("IconFireQty");
        Play.Tap("IconHealQty");
        // Slot 1 holds the shuriken with no tap, and the two taps fill slots 2 and 3 in the order
        // they were made.
        Assert.Equal(new[] { "SelectedShuriken", "SelectedFire", "SelectedHeal" },
            new[] { 1, 2, 3 }.Select(i => PlayerPrefs.GetString("SELECTED_SPELLS" + i)));
        Play.Tap("BtnResume");
        Engine.Frames(30);
        Assert.False(PauseScript.s_isPause || Shown("BgSpells"));
        foreach (string b in new[] { "shurikenButtonPrefab(Clone)", "fireButtonPrefab(Clone)", "healButtonPrefab(Clone)" })
            Assert.NotNull(GameObject.Find(b));
        Assert.Contains(GUI.LastFrame, g => g.Text == "<btn_fire>");
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PowerUpsDoubleTheHeroBringTheBearAndAreTakenOffAtTheEnd()
    {
        string[] items = { "DD", "DA", "DM", "BF" };
        // Every item expands to two prefs; for example, "DD" gives "DD_NUM=2" and
        // "IS_DD_PURCHASED=1", which is eight prefs in all.
        SpellScreen(items.SelectMany(i => new[] { i + "_NUM=2", "IS_" + i + "_PURCHASED=1" }).ToArray());
        foreach (string i in items) Play.Tap("Icon" + i + "Qty");
        Play.Tap("BtnResume");
        Engine.Frames(10);
        Assert.Equal(2, NinjaWizardStats.damage);
        Assert.Equal(10f, Hero.attackSpeed);
        Assert.Equal(10f, Hero.moveSpeed);
        Assert.NotNull(GameObject.Find("polarbear(Clone)"));
        Assert.NotNull(Hero.transform.FindChild("DMEffectPrefab(Clone)"));

        NinjaWizardStats.HitNinja(Hero.pos, 600);
        Engine.Frames(30);
        Play.Tap("BtnRestart");
        // Each count drops from 2 to 1, so one charge of every picked power-up is spent by a round
        // that ends in death and a restart.
        foreach (string i in items) Assert.Equal(1, PlayerPrefs.GetInt(i + "_NUM"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PadMovesTheHeroTheButtonStrikesTheCameraFollowsAndDeathLoses()
    {
        SpellScreen();
        Play.Tap("BtnResume");
        Engine.Frames(30);
        Vector3 start = Hero.transform.position;
        Transform cam = Camera.main.transform;
        Vector3 right = cam.right;
        Vector2 pad = Centre("DPad(Clone)/pad");
        Hold(pad, pad + new Vector2(40, 0), 45);
        // A held direction runs straight, though the camera swings behind the turned hero.
        Assert.True(Vector3.Dot(Hero.transform.position - start, right) > 4.5f);
        start = Hero.transform.position;
        // Gives the camera's heading flattened onto the ground: with right (1,0,0) and up (0,1,0),
        // the cross product is (0,0,1), whatever the camera's pitch.
        Vector3 forward = Vector3.Cross(cam.right, Vector3.up);
        Hold(pad, pad + new Vector2(0, 40), 20);
        Assert.True(Vector3.Dot(Hero.transform.position - start, forward) > 1f);
        Assert.InRange(Vector3.Distance(cam.position, Hero.transform.position), 3f, 10f);

        Vector2 button = Centre("DPad(Clone)/button");
        Input.TouchDown(button.x, button.y);
        Engine.Frames(2);
        Assert.True(Hero.transform.FindChild("NW").animation.IsPlaying("slash"));
        Input.TouchUp();

        float full = GUI.LastFrame.First(g => g.Text == "<lifebar>").Rect.width;
        NinjaWizardStats.HitNinja(Hero.pos, 250);
        Engine.Frames(2);
        Assert.Equal(250, NinjaWizardStats.life);
        // Life goes from 500 to 250, so the bar must be half its full width, compared to one
        // decimal place.
        Assert.Equal(full / 2, GUI.LastFrame.First(g => g.Text == "<lifebar>").Rect.width, 1);
        NinjaWizardStats.HitNinja(Hero.pos, 250);
        Engine.Frames(30);
        Assert.Equal(NinjaWizardStats.STATE_DEAD, NinjaWizardStats.state);
        Assert.True(Shown("LblLose") && Play.Printed("[analytics] event DEAD"));
        Assert.Empty(Engine.Errors);
    }

    /// Clicks the centre of a spell button's picture drawn last frame.
    static void TapSpell(string spell)
    {
        Rect r = GUI.LastFrame.First(g => g.Text == "<btn_" + spell + "_hit>").Rect;
        // GUI rectangles measure y from the top of the screen, so y is flipped with Screen.height
        // for the click, which counts y from the bottom as Unity's pointer positions do.
        Input.Click(r.center.x, Screen.height - r.center.y);
        Engine.Frames(2);
    }

    [Fact]
    public void EachSpellCastsSpendingItsChargeAndNoChargeNoCast()
    {
        SpellScreen("IS_FIRE_PURCHASED=1", "FIRE_NUM=3", "IS_ICE_PURCHASED=1", "ICE_NUM=1", "IS_HEAL_PURCHASED=1", "HEAL_NUM=1",
            "LIGHTNING_NUM=1", "WIND_NUM=1", "SWORD_NUM=1");
        Play.Tap("SelectedShuriken");
        Play.Tap("IconFireQty");
        Play.Tap("IconIceQty");
        Play.Tap("IconHealQty");
        Play.Tap("BtnResume");
        Engine.Frames(30);

        TapSpell("fire");
        Assert.NotNull(GameObject.Find("FirePrefab(Clone)"));
        Assert.Equal(2, PlayerPrefs.GetInt("FIRE_NUM"));
        Rect cooling = GUI.LastFrame.First(g => g.Text == "<btn_fire>").Rect;
        // While cooling down, the plain button picture is drawn shorter than its hit area.
        Assert.True(cooling.height < GUI.LastFrame.First(g => g.Text == "<btn_fire_hit>").Rect.height);

        NinjaWizardStats.HitNinja(Hero.pos, 100);
        TapSpell("heal");
        // A 100 point hit followed by a heal must bring life back to the full 500.
        Assert.Equal(500, NinjaWizardStats.life);
        Assert.NotNull(Hero.transform.FindChild("HealPrefab(Clone)"));

        TapSpell("ice");
        Assert.NotNull(GameObject.Find("IcePrefab(Clone)"));
        Engine.Frames(400);
        Assert.Null(GameObject.Find("IcePrefab(Clone)"));
        // ICE_NUM was 1 and the first cast spent it, so this tap must create no new ice.
        TapSpell("ice");
        Assert.Null(GameObject.Find("IcePrefab(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("ICE_NUM"));

        // The spells without a button this round, cast as their buttons cast them.
        foreach (int spell in new[] { NinjaWizardStats.SPELL_SHURIKEN, NinjaWizardStats.SPELL_LIGHTNING, NinjaWizardStats.SPELL_WIND, NinjaWizardStats.SPELL_SWORD })
            Hero.StartCoroutine(Hero.AnimateRanged(spell));
        Engine.Frames(1);
        Transform wind = GameObject.Find("tornadoprefab(Clone)").transform.GetChild(0);
        Vector3 from = wind.position;
        Engine.Frames(10);
        Assert.True(Vector3.Dot(wind.position - from, Hero.transform.forward) > 0.1f);
        Assert.NotNull(GameObject.Find("shuriken(Clone)"));
        Assert.NotNull(GameObject.Find("GiantSwordPrefab"));
        // Each of these counts started at 1 and drops to 0 from the single cast; the shuriken has
        // no count to check.
        foreach (string key in new[] { "LIGHTNING_NUM", "WIND_NUM", "SWORD_NUM" }) Assert.Equal(0, PlayerPrefs.GetInt(key));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PauseStopsTheRoundAndItsSoundHandResumeRestartAndHomeButtonsWork()
    {
        SpellScreen("IS_FIRE_PURCHASED=1", "FIRE_NUM=1");
        Play.Tap("IconFireQty");
        Play.Tap("BtnResume");
        Engine.Frames(30);
        Play.Tap("BtnPause");
        Assert.True(PauseScript.s_isPause);
        TimeScript clock = Camera.main.GetComponent<TimeScript>();
        // Folds the clock into one number, m_sec*100 + m_mil, in the same form as the best time;
        // for example, 3 and 45 give 345.
        float time = clock.m_sec * 100 + clock.m_mil;
        Vector3 at = Hero.transform.position;
        Vector2 pad = Centre("DPad(Clone)/pad");
        Hold(pad, pad + new Vector2(0, 40), 20);
        Assert.Equal(time, clock.m_sec * 100 + clock.m_mil);
        Assert.Equal(at, Hero.transform.position);

        Play.Tap("BtnBgmOn");
        Play.Tap("BtnSfxOn");
        // Both toggles must be off, so their sum is 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND_BGM") + PlayerPrefs.GetInt("SOUND_SFX"));
        Play.Tap("BtnRightHand");
        Engine.Frames(20);
        Assert.Equal(1, PlayerPrefs.GetInt("LEFT_HAND"));
        Assert.Null(GameObject.Find("DPad(Clone)"));
        // The switch to the left-hand layout removes DPad and must leave exactly one fire button,
        // not a second one added next to the old one.
        Assert.Single(Object.FindObjectsOfType(typeof(FireButtonScript)));
        Play.Tap("BtnResume");
        Engine.Frames(30);
        Assert.False(PauseScript.s_isPause);
        Rect fire = GUI.LastFrame.First(g => g.Text == "<btn_fire_hit>").Rect;
        Assert.True(fire.x < Screen.width / 2);
        pad = Centre("DPadLeftHand(Clone)/pad");
        Hold(pad, pad + new Vector2(0, 40), 20);
        Assert.True(Vector3.Distance(at, Hero.transform.position) > 1f);

        Play.Tap("BtnPause");
        Engine.Frames(20);
        Play.Tap("BtnRestart");
        Engine.Frames(80);
        // The restart reloads GameScene, so it has now been loaded twice.
        Assert.Equal(2, Device.Lines.Count(l => l == "[scene] loaded GameScene"));
        Assert.NotNull(GameObject.Find("DPadLeftHand(Clone)"));
        Play.Tap("BtnResume");
        Engine.Frames(30);
        Play.Tap("BtnPause");
        Engine.Frames(20);
        Play.Tap("BtnHome");
        Assert.True(Play.Printed("[scene] loaded MainMenuScene"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void VictoryShowsTheResultAndKeepsTheBestTimeOnlyWhenBetter()
    {
        SpellScreen();
        Play.Tap("BtnResume");
        Engine.Frames(90);
        ComboScript.hitNumber = 5;
        Engine.Frames(2);
        NinjaWizardStats.state = NinjaWizardStats.STATE_WIN;
        Engine.Frames(30);
        Assert.True(Shown("LblVictory") && Shown("MaxComboUI") && Shown("ClearTimeUI"));
        Assert.Contains(GUI.LastFrame, g => g.Text == "5");
        int best = PlayerPrefs.GetInt("TIME_SEC") * 100 + PlayerPrefs.GetInt("TIME_MIL");
        // In the m_sec*100 + m_mil form, this range is 2.5 to 4 seconds.
        Assert.InRange(best, 250, 400);

        Play.Tap("BtnRestart");
        Engine.Frames(80);
        Play.Tap("BtnResume");
        // This round runs 150 frames before the win against 90 in the first, so its slower time
        // must not replace the stored best.
        Engine.Frames(150);
        NinjaWizardStats.state = NinjaWizardStats.STATE_WIN;
        Engine.Frames(30);
        Assert.True(Shown("LblVictory"));
        Assert.Equal(best, PlayerPrefs.GetInt("TIME_SEC") * 100 + PlayerPrefs.GetInt("TIME_MIL"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SlowFramesMakeTheWatchdogDropAudioThenQuality()
    {
        Play.Fresh();
        Play.Load("GameScene");
        Engine.Frames(1);
        int quality = QualitySettings.GetQualityLevel();
        // Both sound flags are set on so the watchdog's first step, turning audio off, can be
        // seen.
        PauseScript.s_isBgm = PauseScript.s_isSfx = true;
        float frameTime = Engine.FrameTime;
        try
        {
            // At 0.2 s a frame, each 95-frame run is 19 simulated seconds. Audio must drop after
            // the first run and quality by one level after the second. The finally block puts back
            // the shared frame time for the tests that follow.
            Engine.FrameTime = 0.2f;
            Engine.Frames(95);
            Assert.False(PauseScript.s_isBgm || PauseScript.s_isSfx);
            Assert.Equal(quality, QualitySettings.GetQualityLevel());
            Engine.Frames(95);
        }
        finally { Engine.FrameTime = frameTime; }
        Assert.Equal(quality - 1, QualitySettings.GetQualityLevel());
        Assert.Null(GameObject.Find("FPSChecker"));
        Assert.Empty(Engine.Errors);
    }
}
