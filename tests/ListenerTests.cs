/*
 * Exercises the alert listener without any menu. Menu resets the game and builds a bare camera
 * object that holds the localized-resource component and the listener. Answer shows an alert, sets
 * the listener's static state to a dialog number and answers it, so that dialog's yes or no branch
 * runs. Purchases stay locked unless the test flag for successful purchases is on.
 */
using UnityEngine;
using Xunit;

public class ListenerTests
{
    static void Answer(int dialog, bool yes)
    {
        EtceteraAndroid.showAlert("Alert", "message", LocalizedResource.GetString(_ILocalizedResource_Impl.yes), LocalizedResource.GetString(_ILocalizedResource_Impl.no));
        // The dialog number is set after the alert is shown and before it is answered, so the
        // answer is routed to that dialog's branch.
        EtceteraAndroidEventListener.state = dialog;
        EtceteraAndroid.answerAlert(yes);
    }

    static void Menu()
    {
        Play.Fresh();
        var go = new GameObject("Main Camera");
        go.AddComponent<_ILocalizedResource_Impl>();
        go.AddComponent<EtceteraAndroidEventListener>();
    }

    [Fact]
    public void BillingDialogsReachBillingAndUnlockOnlyAPurchaseThatSucceeded()
    {
        Menu();
        Answer(0, true);
        Answer(8, true);
        Answer(11, true);
        Assert.True(Play.Printed("[billing] purchase doubledamage"));
        Assert.True(Play.Printed("[billing] purchase fullgame"));
        Assert.Equal(0, PlayerPrefs.GetInt("IS_DD_PURCHASED"));
        Assert.Equal(0, PlayerPrefs.GetInt("FULL_GAME"));
        Assert.Equal(0, PlayerPrefs.GetInt("IS_FIRE_PURCHASED"));
        Assert.False(Play.Printed("[ads] undisplayAds"));

        // The flag is cleared in finally, so a failing assert does not leave later tests with
        // purchases that succeed.
        IABAndroid.testPurchasesSucceed = true;
        try
        {
            // Answering no on dialog 16 must leave wind locked, and yes then unlocks it. Dialog 8
            // with a successful purchase turns on the full game and hides the ads.
            Answer(16, false);
            Assert.Equal(0, PlayerPrefs.GetInt("IS_WIND_PURCHASED"));
            Answer(16, true);
            Answer(8, true);
        }
        finally { IABAndroid.testPurchasesSucceed = false; }
        Assert.Equal(1, PlayerPrefs.GetInt("IS_WIND_PURCHASED"));
        Assert.Equal(1, PlayerPrefs.GetInt("FULL_GAME"));
        Assert.True(Play.Printed("[ads] undisplayAds"));
    }

    [Fact]
    public void OtherDialogsOpenTheirPagesAndResetClearsProgress()
    {
        Menu();
        PlayerPrefs.SetInt("NINJA_TOKENS", 30);
        Answer(4, true);
        Assert.True(Play.Printed("[billing] token store opened"));
        Assert.Equal(30, PlayerPrefs.GetInt("NINJA_TOKENS"));
        Answer(7, true);
        Answer(9, true);
        Answer(10, true);
        Assert.Contains("https://apps.example/store/developer?id=sample-studio", Application.OpenedUrls);
        Assert.Contains("https://apps.example/store/details?id=com.example.ninjawizard", Application.OpenedUrls);
        Assert.StartsWith("mailto:", Application.OpenedUrls[Application.OpenedUrls.Count - 1]);

        // Reset on dialog 6 clears progress only on yes, and one frame lets the menu scene reload.
        Answer(6, false);
        Assert.Equal(30, PlayerPrefs.GetInt("NINJA_TOKENS"));
        Answer(6, true);
        Engine.Frame();
        Assert.False(PlayerPrefs.HasKey("NINJA_TOKENS"));
        Assert.True(Play.Printed("[scene] loaded MainMenuScene"));
    }
}
