/*
 * Stores and retrieves three integer flags for the promotional links in PlayerPrefs under fixed
 * keys. A caller fills MainProperties and passes it to SaveEvtarelApp, reads it back with
 * RestoreEvtarelApp, and can wipe it with ClearAllEvtarelAdsData; the three methods share only the
 * key constants.
 */
using UnityEngine;

public class EvtarelSaveAdsManagerScript
{
    #region IMPLEMENTATION

    // KEYS
    private const string APP_SAVE_STAR_PLAYER_LAUNCH_ID = "app_starPlayerLaunch";
    private const string APP_SAVE_STAR_PLAYER_ID = "app_starPlayer";
    private const string APP_SAVE_FREE_APP_ID = "app_freeApp";

    public struct MainProperties
    {
        public int isLaunch;
        public int rankingCounter;
        public int isFreeApp;
    }

    /// <summary>
    /// SAVE EVTAREL ADS IN APP
    /// </summary>
    /// <param name="p_evtarelAppProps">MAIN PROPS</param>
    public static void SaveEvtarelApp(MainProperties p_evtarelAppProps)
    {
        PlayerPrefs.SetInt(APP_SAVE_STAR_PLAYER_LAUNCH_ID, p_evtarelAppProps.isLaunch);
        PlayerPrefs.SetInt(APP_SAVE_STAR_PLAYER_ID, p_evtarelAppProps.rankingCounter);
        PlayerPrefs.SetInt(APP_SAVE_FREE_APP_ID, p_evtarelAppProps.isFreeApp);
    }

    /// <summary>
    /// RESTORE EVTAREL ADS IN APP
    /// </summary>
    /// <returns>PROPERTIES</returns>
    public static MainProperties RestoreEvtarelApp()
    {
        // A key that was never saved, or was cleared, comes back as 0, so a fresh install restores
        // all three fields as 0.
        MainProperties newProps = new MainProperties()
        {
            isLaunch = PlayerPrefs.GetInt(APP_SAVE_STAR_PLAYER_LAUNCH_ID),
            rankingCounter = PlayerPrefs.GetInt(APP_SAVE_STAR_PLAYER_ID),
            isFreeApp = PlayerPrefs.GetInt(APP_SAVE_FREE_APP_ID)
        };

        return newProps;
    }

    public static void ClearAllEvtarelAdsData()
    {
        // Only these three keys are removed; other PlayerPrefs entries are left as they are.
        PlayerPrefs.DeleteKey(APP_SAVE_STAR_PLAYER_LAUNCH_ID);
        PlayerPrefs.DeleteKey(APP_SAVE_STAR_PLAYER_ID);
        PlayerPrefs.DeleteKey(APP_SAVE_FREE_APP_ID);
    }


    #endregion // IMPLEMENTATION
}
