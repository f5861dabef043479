/*
 * Persists the hand and high-score settings as three PlayerPrefs integers. SaveSettingsApp writes
 * all three fields of SettingsProperties and calls PlayerPrefs.Save so they go to storage at once;
 * RestoreSettingsApp reads them back and ClearAllSettingsData deletes the keys.
 */
using UnityEngine;

public class SaveSettingsScript
{

    #region IMPLEMENTATION

    // KEYS
    private const string RIGHTHAND_ID = "righthand";
    private const string LEFTHAND_ID = "lefthand";
    private const string HIGHSCORE_ID = "highscore";
    

    /// <summary>
    /// SETTINGS STRUCTURE : GENERAL
    /// </summary>
    public struct SettingsProperties
    {
        public int isRightHand;
        public int isLeftHand;
        public int isHighScore;
    }

    /// <summary>
    /// SAVE THE SETTINGS
    /// </summary>
    /// <param name="p_settingsAppProps">SETTINGS PROPERTIES</param>
    public static void SaveSettingsApp(SettingsProperties p_settingsAppProps)
    {
        PlayerPrefs.SetInt(RIGHTHAND_ID, p_settingsAppProps.isRightHand);
        PlayerPrefs.SetInt(LEFTHAND_ID, p_settingsAppProps.isLeftHand);
        PlayerPrefs.SetInt(HIGHSCORE_ID, p_settingsAppProps.isHighScore);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// RESTORE THE SETTINGS
    /// </summary>
    /// <returns>PREVIOUSLY SAVED SETTINGS</returns>
    public static SettingsProperties RestoreSettingsApp()
    {
        // A missing key reads as 0, so after a clear or on first run all three fields restore as
        // 0.
        SettingsProperties newProps = new SettingsProperties();
        newProps.isRightHand = PlayerPrefs.GetInt(RIGHTHAND_ID);
        newProps.isLeftHand = PlayerPrefs.GetInt(LEFTHAND_ID);
        newProps.isHighScore = PlayerPrefs.GetInt(HIGHSCORE_ID);

        return newProps;
    }

    public static void ClearAllSettingsData()
    {
        // Only the stored keys are deleted; any SettingsProperties a caller already holds keeps
        // its values.
        PlayerPrefs.DeleteKey(RIGHTHAND_ID);
        PlayerPrefs.DeleteKey(LEFTHAND_ID);
        PlayerPrefs.DeleteKey(HIGHSCORE_ID);
    }

    #endregion // IMPLEMENTATION
}
