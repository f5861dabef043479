/*
 * Checks the main menu from a fresh install: loading behind the tip screen, the first-run welcome
 * and the rating prompt, the external page and share buttons, options, reset, the spell shop and
 * token-store purchases. Each test starts with Play.Fresh, sets any saved preferences it needs and
 * opens the menu. It then answers alerts and taps styled buttons, and reads the results from saved
 * preferences, printed device lines and the last frame's GUI items. Drawn returns the first item
 * of a given style in the last frame and throws if none was drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static GuiItem Drawn(string style) { return GUI.LastFrame.First(g => g.Style == style); }

    [Fact]
    public void MenuBuildsBehindTheTipAndTheBearEatsWithBearFood()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("BF_NUM", 1);
        Play.Menu(1);
        // While loading, the tutorial texture and the loading circle are drawn. After 90 frames
        // the backgrounds, the menu ninja and the menu camera exist and no textures are drawn.
        Assert.Contains(GUI.LastFrame, g => g.Kind == "DrawTexture" && g.Text.StartsWith("<tutorial"));
        Assert.Contains(GUI.LastFrame, g => g.Text == "<LoadingCircleTexture>");

        Engine.Frames(90);
        foreach (string name in new[] { "Layer1BgPrefab(Clone)", "Layer2BgPrefab(Clone)", "Layer3BgPrefab(Clone)", "MenuNinjaPrefab(Clone)" })
            Assert.NotNull(GameObject.Find(name));
        Assert.Equal("MainMenuCameraPrefab(Clone)", Camera.main.name);
        // Only a range of zero to four is asserted for the number of menu creatures.
        Assert.InRange(Object.FindObjectsOfType(typeof(MenuNomnomScript)).Length, 0, 4);
        Assert.DoesNotContain(GUI.LastFrame, g => g.Kind == "DrawTexture");
        Assert.Null(GameObject.Find("LoadingPrefab(Clone)"));

        Transform bear = GameObject.Find("MenuBearPrefab(Clone)").transform;
        // With one bear food in stock, the menu bear plays its eating clip and holds a food
        // object.
        Assert.True(bear.FindChild("bear").animation.IsPlaying("eating"));
        Assert.NotNull(bear.FindChild("BearFoodPrefab(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FirstRunWelcomesAndTheRatingPromptComesOnceOnTheFourthCountedLaunch()
    {
        Play.Fresh();
        Play.Menu();
        Assert.True(Play.Printed("[alert] Alert | Welcome to Ninja Wizard! Would you like to see more apps from us? | Yes | No"));
        Assert.Equal(1, PlayerPrefs.GetInt("SOUND_BGM"));
        Assert.Equal(1, PlayerPrefs.GetInt("SOUND_SFX"));
        Assert.Equal("SelectedShuriken", PlayerPrefs.GetString("SELECTED_SPELLS1"));
        EtceteraAndroid.answerAlert(true);
        Assert.True(Play.Printed("[url] https://apps.example/store/developer?id=sample-studio"));

        // Six relaunches follow the first run. The welcome never comes back, and the rating prompt
        // shows only on the fourth launch, which is also the only launch where answering yes opens
        // the store page.
        for (int launch = 1; launch <= 6; launch++)
        {
            Play.Relaunch();
            Play.Menu();
            Assert.False(Play.PrintedStart("[alert] Alert | Welcome"));
            Assert.Equal(launch == 4, Play.PrintedStart("[alert] Alert | Enjoying Ninja Wizard?"));
            Assert.True(Camera.main.audio.isPlaying);
            EtceteraAndroid.answerAlert(true);
            Assert.Equal(launch == 4, Play.Printed("[url] https://apps.example/store/details?id=com.example.ninjawizard"));
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MenuButtonsOpenTheirPagesAndBuyingTheFullGameStaysUnpaid()
    {
        Play.Fresh();
        Play.Menu();
        // The fresh install's welcome alert is declined first, so it does not take the next
        // answer.
        EtceteraAndroid.answerAlert(false);
        Play.Tap("BtnMoreApps");
        Assert.True(Play.Printed("[url] https://apps.example/store/developer?id=sample-studio"));
        Play.Tap("BtnSendFB");
        EtceteraAndroid.answerAlert(true);
        Assert.True(Play.PrintedStart("[url] mailto:feedback@apps.example?subject=Ninja%20Wizard%20Feedback&body="));
        Play.Tap("BtnBuyFull");
        EtceteraAndroid.answerAlert(true);
        Assert.True(Play.Printed("[billing] purchase fullgame"));
        // The full-game purchase is requested, but because purchases do not succeed here, the flag
        // stays 0 and the ads stay.
        Assert.Equal(0, PlayerPrefs.GetInt("FULL_GAME"));
        Assert.False(Play.Printed("[ads] undisplayAds"));
        Play.Tap("BtnTw");
        Assert.True(Play.Printed("[url] http://services.example/social/twitter/index.php?msg=I%20just%20set%20--%20%3A%20--%20%3A%20--in%20a%20game%20of%20Ninja%20Wizard%21%20"
            + "Get%20it%20now%20and%20beat%20my%20time%20in%20busting%20the%20Fuwacha%20monsters%21"));

        // A time recorded since the last share is shared the next time.
        PlayerPrefs.SetInt("TIME_MIN", 1); PlayerPrefs.SetInt("TIME_SEC", 5); PlayerPrefs.SetInt("TIME_MIL", 30);
        // Minutes 1, seconds 5 and hundredths 30 are shared as written. After a relaunch the
        // best-time label shows them as 1 : 5 : 30, and the feed post carries them too.
        Play.Tap("BtnTw");
        Assert.True(Play.PrintedStart("[url] http://services.example/social/twitter/index.php?msg=I%20just%20set%201%20%3A%205%20%3A%2030in%20a%20game"));
        Play.Relaunch();
        Play.Menu();
        Assert.Equal("1 : 5 : 30", Drawn("LblBestTime").Text);
        Play.Tap("BtnFb");
        Assert.True(Play.PrintedStart("[url] http://www.facebook.com/dialog/feed?app_id="));
        Assert.Contains(Device.Lines, l => l.Contains("&name=I%20just%20set%201%20%3A%205%20%3A%2030%20on%20Ninja%20Wizard%21&"));

        // Start loads the game scene.
        Play.Tap("BtnStart");
        Assert.True(Play.Printed("[scene] loaded GameScene"));
    }

    [Fact]
    public void ResetAsksFirstThenClearsProgressAndReloadsTheMenu()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("NINJA_TOKENS", 30);
        PlayerPrefs.SetInt("INTRO", 1);
        Play.Menu();
        // Declining the welcome first keeps it from answering the reset prompt.
        EtceteraAndroid.answerAlert(false);
        Play.Tap("BtnReset");
        EtceteraAndroid.answerAlert(false);
        Engine.Frames(2);
        // A declined reset leaves the 30 tokens in place.
        Assert.Equal(30, PlayerPrefs.GetInt("NINJA_TOKENS"));

        Play.Tap("BtnReset");
        // Clearing the lines makes the welcome check below see only the alert printed after the
        // reload.
        Device.Lines.Clear();
        EtceteraAndroid.answerAlert(true);
        Assert.False(PlayerPrefs.HasKey("NINJA_TOKENS"));
        Assert.False(PlayerPrefs.HasKey("INTRO"));
        Engine.Frames(60);
        Assert.True(Play.Printed("[scene] loaded MainMenuScene"));
        Assert.True(Play.PrintedStart("[alert] Alert | Welcome"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OptionsFlipTheirSavedValuesAndTheBackKeyLeaves()
    {
        Play.Fresh();
        Play.Menu();
        EtceteraAndroid.answerAlert(false);
        Play.Tap("BtnOption");
        Engine.Frames(70);
        // Tapping an on-button turns its setting off. Music and effects go to 0 and the music
        // stops, while the off-button moves on screen and the on-button moves off to the left.
        Play.Tap("BtnBgmOn");
        Play.Tap("BtnSfxOn");
        Play.Tap("BtnRightHand");
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND_BGM"));
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND_SFX"));
        // Handedness is stored as two flags that are always kept opposite.
        Assert.Equal(1, PlayerPrefs.GetInt("LEFT_HAND"));
        Assert.Equal(0, PlayerPrefs.GetInt("RIGHT_HAND"));
        Assert.False(PauseScript.s_isBgm);
        Assert.False(Camera.main.audio.isPlaying);
        Assert.True(Drawn("BtnBgmOff").Rect.x > 0);
        Assert.True(Drawn("BtnBgmOn").Rect.x < 0);
        Play.Tap("BtnBgmOff");
        Play.Tap("BtnLeftHand");
        Assert.Equal(1, PlayerPrefs.GetInt("SOUND_BGM"));
        Assert.Equal(0, PlayerPrefs.GetInt("LEFT_HAND"));

        // Escape closes the options, and 60 frames let the menu slide back so that Start is on
        // screen.
        Input.PressKey(KeyCode.Escape);
        Engine.Frames(60);
        Assert.DoesNotContain(GUI.LastFrame, g => g.Style == "BtnIntro");
        Assert.True(Drawn("BtnStart").Rect.x > 0);
        // Backing out of the shop too must bring the menu back, not an empty screen.
        Play.Tap("BtnSpells");
        Engine.Frames(60);
        Input.PressKey(KeyCode.Escape);
        Engine.Frames(60);
        Assert.True(Drawn("BtnStart").Rect.x > 0);
        Play.Tap("BtnOption");
        Engine.Frames(70);
        Play.Tap("BtnIntro");
        Assert.True(Play.Printed("[scene] loaded IntroScene"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ShopSpendsTokensAsksForTokensWhenShortAndLockedItemsStayLocked()
    {
        Play.Fresh();
        // With 12 tokens and double damage unlocked, one buy costs 5, giving a stock of 1 and 7
        // tokens. A second buy leaves 2 tokens and a stock of 2, and a third finds too few tokens
        // and asks for more.
        PlayerPrefs.SetInt("NINJA_TOKENS", 12);
        PlayerPrefs.SetInt("IS_DD_PURCHASED", 1);
        Play.Menu();
        EtceteraAndroid.answerAlert(false);
        Play.Tap("BtnSpells");
        Engine.Frames(60);
        Play.Tap("BtnSpellHolder");
        Assert.Equal(1, PlayerPrefs.GetInt("DD_NUM"));
        Assert.Equal(7, PlayerPrefs.GetInt("NINJA_TOKENS"));
        Assert.Equal("1", Drawn("IconDDQty").Text);
        Assert.Equal("7", Drawn("BgNT").Text);
        Assert.True(GameObject.Find("MenuNinjaPrefab(Clone)").transform.FindChild("NW").animation.IsPlaying("cast"));

        Play.Tap("BtnSpellHolder");
        Device.Lines.Clear();
        Play.Tap("BtnSpellHolder");
        Assert.True(Play.Printed("[alert] Alert | You do not have enough Ninja Tokens. Get more? | Yes | No"));
        EtceteraAndroid.answerAlert(true);
        Assert.True(Play.Printed("[billing] token store opened"));
        Assert.Equal(2, PlayerPrefs.GetInt("DD_NUM"));
        Assert.Equal(2, PlayerPrefs.GetInt("NINJA_TOKENS"));

        // Tapping a locked spell asks to unlock it and starts a purchase, but the spell stays
        // locked with no stock.
        Play.Tap("IconFire");
        Assert.True(Play.Printed("[alert] Alert | Unlock the Fire spell? | Yes | No"));
        EtceteraAndroid.answerAlert(true);
        Assert.True(Play.Printed("[billing] purchase fire"));
        Assert.Equal(0, PlayerPrefs.GetInt("IS_FIRE_PURCHASED"));
        Assert.Equal(0, PlayerPrefs.GetInt("FIRE_NUM"));

        Input.PressKey(KeyCode.Escape);
        Engine.Frames(60);
        Assert.DoesNotContain(GUI.LastFrame, g => g.Style == "BtnSpellHolder");
        Assert.True(Drawn("BtnStart").Rect.x > 0);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TokenStorePurchasesAddTokensOnce()
    {
        Play.Fresh();
        // The same item listed twice adds 10 tokens each time, and the list is cleared in finally.
        // Relaunching must not count the items again, so the total stays at 20.
        TapjoyAndroid.purchasedItems.AddRange(new[] { "10 Ninja Tokens", "10 Ninja Tokens" });
        try
        {
            Play.Load("SplashScene");
            Engine.Frames(10);
            Assert.Equal(20, PlayerPrefs.GetInt("NINJA_TOKENS"));
            Assert.Equal(20, NinjaTokens.s_ninjaTokens);

            Play.Relaunch();
            Play.Load("SplashScene");
            Engine.Frames(10);
            Assert.Equal(20, PlayerPrefs.GetInt("NINJA_TOKENS"));
        }
        finally { TapjoyAndroid.purchasedItems.Clear(); }
        Assert.Empty(Engine.Errors);
    }
}
