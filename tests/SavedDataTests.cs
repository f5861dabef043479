/*
 * Checks that settings and ads data saved through PlayerPrefs are read back after a relaunch on
 * the same prefs file. It also checks that each clear call removes only its own keys, that
 * localized value lookup handles absent and non-numeric ids, and that the strings folder follows
 * the device language and country. Each test begins with Play.Fresh, so it starts on a new engine
 * and an empty prefs file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SavedDataTests
{
    [Fact]
    public void SettingsAndAdsDataSurviveARestartAndClearOnlyTheirKeys()
    {
        Play.Fresh();
        // An unrelated key, checked at the end to show that the two clear calls leave it alone.
        PlayerPrefs.SetInt("NINJA_TOKENS", 5);
        SaveSettingsScript.SaveSettingsApp(new SaveSettingsScript.SettingsProperties { isRightHand = 0, isLeftHand = 1, isHighScore = 1 });
        EvtarelSaveAdsManagerScript.SaveEvtarelApp(new EvtarelSaveAdsManagerScript.MainProperties { isLaunch = 1, rankingCounter = 3, isFreeApp = 1 });
        Play.Relaunch();

        SaveSettingsScript.SettingsProperties settings = SaveSettingsScript.RestoreSettingsApp();
        Assert.Equal(1, settings.isLeftHand);
        Assert.Equal(1, settings.isHighScore);
        EvtarelSaveAdsManagerScript.MainProperties ads = EvtarelSaveAdsManagerScript.RestoreEvtarelApp();
        Assert.Equal(3, ads.rankingCounter);
        Assert.Equal(1, ads.isLaunch);

        SaveSettingsScript.ClearAllSettingsData();
        EvtarelSaveAdsManagerScript.ClearAllEvtarelAdsData();
        Assert.Equal(0, SaveSettingsScript.RestoreSettingsApp().isLeftHand);
        Assert.Equal(0, EvtarelSaveAdsManagerScript.RestoreEvtarelApp().rankingCounter);
        Assert.Equal(5, PlayerPrefs.GetInt("NINJA_TOKENS"));
    }

    [Fact]
    public void LocalizedValueLookupFallsBackToNothingAndRefusesAnIdThatIsNoNumber()
    {
        Play.Fresh();
        EvtarelExt.Localization.ResetLocale();
        Assert.Null(EvtarelExt.Localization.GetValue(3));
        // An int id with no value gives null, while a string id throws InvalidCastException rather
        // than being parsed.
        Assert.Throws<System.InvalidCastException>(() => EvtarelExt.Localization.GetValue("3"));
    }

    /// The platform names Hebrew by its legacy code iw, and Chinese outside mainland China by zh with its own country.
    [Fact]
    public void StringsFollowTheDeviceLanguageByItsLegacyCodeAndChineseOutsideChinaReadsZh()
    {
        Play.Fresh();
        string root = Path.Combine(Path.GetTempPath(), "nw-test-" + System.Guid.NewGuid().ToString("N"));
        foreach (string language in new[] { "EN", "HE", "ZH", "ZH_CN" })
        {
            Directory.CreateDirectory(Path.Combine(root, "localization", language));
            // Each file begins with its folder's name, so the LANGUAGE string read back shows
            // which folder was loaded.
            File.WriteAllText(Path.Combine(root, "localization", language, "strings"), language + "\u0001");
        }
        Resources.Root = root;
        try
        {
            new GameObject("strings").AddComponent<_ILocalizedResource_Impl>();
            // For example, iw with IL must load HE, zh with TW loads ZH, and only zh with CN loads
            // ZH_CN.
            foreach (var (language, country, strings) in new[] { ("iw", "IL", "HE"), ("zh", "TW", "ZH"), ("zh", "CN", "ZH_CN") })
            {
                Device.Language = language;
                Device.Country = country;
                Assert.Equal(strings, LocalizedResource.GetString(_ILocalizedResource_Impl.LANGUAGE));
            }
        }
        finally
        {
            Resources.Root = null;
            Device.Language = "en";
            Device.Country = "US";
        }
    }
}
