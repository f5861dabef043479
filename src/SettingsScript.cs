/*
 * Holds the player's hand settings for a menu and builds share messages for the best recorded
 * time. Awake loads SettingsProperties through SaveSettingsScript and puts back TRUE defaults for
 * the two hand keys. Facebook and Twitter each call CheckBestTime first, which reads the stored
 * minute, second and millisecond parts and marks whether any time exists, and then pass a text to
 * EvtarelExt.Social.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour
{
    #region IMPLEMENTATION

    // BOOLEAN VALUES
    public const int TRUE = 1;
    public const int FALSE = 0;

    // SETTINGS OPTION STRUCT
    public SaveSettingsScript.SettingsProperties m_settingsAppProps;

    // FACEBOOK
    const string FB_LINK = "http://social.example/pages/ninja-wizard";
    const string APP_ID = "YOUR_FACEBOOK_APP_ID";
    const string FB_MESSAGE = "posting recorded time from Ninja Wizard";
    const string FB_PIC_URL= "http://social.example/images/NinjaWizard.png";
    const string FB_CAPTION = "Can you beat my time?";
    const string FB_DESC = "Ninja Wizard is a role-playing, ceature fighting game from Evtarel Games Get it now and become one in busting the Fuwacha monsters!";
    const string FB_REDIRECT = "http://social.example/fallbackNinjaWizard.php";

    // MENUS
    public const int MAIN_MENU = 0;
    public const int SPELLS = 1;
    public const int OPTION = 2;

    // KEYS
    private const string RIGHTHAND_ID = "righthand";
    private const string LEFTHAND_ID = "lefthand";

    // PLAYER-SAVE PARTIAL KEYS
    public const int FIRE = 0;
    public const int SWORD = 1;
    public const int HEAL = 2;
    public const int ICE = 3;
    public const int LIGHTNING = 4;
    public const int SHURIKEN = 5;
    public const int TORNADO = 6;
    int m_minute;
    int m_seconds;
    int m_milli;
    bool m_isNoTimeRecorded = false;

    // VARIABLES
    public static int spellState;

    #region JAVA SETTINGS

    // JAVA STATE
    public static int android_state = 0;

    #endregion // JAVA SETTINGS
    

    /// <summary>
    /// INIT SETTINGS PROPERTIES
    /// use defaults if not yet in our player prefs
    /// </summary>
    void InitSettingsProperties()
    {
        // GetInt returns its second argument only when the key is absent, so a never-saved hand
        // setting reads as TRUE (1) while a saved 0 stays 0.
        m_settingsAppProps.isRightHand = PlayerPrefs.GetInt(RIGHTHAND_ID, SettingsScript.TRUE);
        m_settingsAppProps.isLeftHand = PlayerPrefs.GetInt(LEFTHAND_ID, SettingsScript.TRUE);
    }

    /// <summary>
    /// initialization
    /// </summary>
	void Awake()
    {
        m_isNoTimeRecorded = false;
        // LoadSettings reads missing keys as 0, then puts back the defaults of TRUE for the hands.
        InitSettingsProperties();
        LoadSettings();
    }

    public void LoadSettings()
    {
        // LOAD PREVIOUSLY SAVED SETTINGS
        m_settingsAppProps = SaveSettingsScript.RestoreSettingsApp();
        // Only the two hand fields are re-read; isHighScore keeps the value RestoreSettingsApp
        // returned.
        InitSettingsProperties();
    }
    
    /// <summary>
    /// CHECK IF PLAYER HAVE SET NEW RECORDED TIME
    /// </summary>
    void CheckBestTime()
    {
        m_minute = PlayerPrefs.GetInt("TIME_MIN");
        m_seconds = PlayerPrefs.GetInt("TIME_SEC");
        m_milli = PlayerPrefs.GetInt("TIME_MIL");

        // If all three parts are 0 no time has been recorded, so the share text shows dashes.
        m_isNoTimeRecorded = false;
        if (PlayerPrefs.GetInt("TIME_MIN") == 0 && PlayerPrefs.GetInt("TIME_SEC") == 0 && PlayerPrefs.GetInt("TIME_MIL") == 0)
        {
            m_isNoTimeRecorded = true;
            Debug.Log("TIME : " + m_isNoTimeRecorded);
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// DELETE ALL SETTINGS
    /// </summary>
    public void DeleteSettings()
    {
        // m_settingsAppProps keeps its values until LoadSettings runs, which then gives 1 for both
        // hands and 0 for the high score.
        SaveSettingsScript.ClearAllSettingsData();
    }

    public void Facebook()
    {
        CheckBestTime();
        // The local named version holds APP_ID and is passed to ShareFacebook after the picture
        // URL.
        string version = APP_ID;

        if (m_isNoTimeRecorded)
        {
            string sign = "I just set -- : -- : -- on Ninja Wizard!";
            EvtarelExt.Social.ShareFacebook(sign, FB_LINK, FB_CAPTION, FB_DESC, FB_PIC_URL, version, FB_REDIRECT);
        }
        else
        {
            string sign = "I just set " + m_minute + " : " + m_seconds + " : "
                    + m_milli + " on Ninja Wizard!";
            EvtarelExt.Social.ShareFacebook(sign, FB_LINK, FB_CAPTION, FB_DESC, FB_PIC_URL, version, FB_REDIRECT);
        }

    }

    public void Twitter()
    {
        CheckBestTime();

        if (m_isNoTimeRecorded)
        {
            string sign = "I just set -- : -- : --in a game of Ninja Wizard! "
                    + "Get it now and beat my time in busting the Fuwacha monsters!";
            EvtarelExt.Social.ShareTwitter(sign);
        }
        else
        {
            // Same time text as the Facebook share, with a longer message since ShareTwitter takes
            // only this string.
            string sign = "I just set " + m_minute + " : " + m_seconds + " : "
                    + m_milli + "in a game of Ninja Wizard! "
                    + "Get it now and beat my time in busting the Fuwacha monsters!";
            EvtarelExt.Social.ShareTwitter(sign);
        }
    }
    
	void Update()
    {
	}

    #endregion // IMPLEMENTATION
}
