using UnityEngine;

/// <summary>
/// Opens store and promo pages in the device browser.
/// </summary>
public class EvtarelAdsManagerScript : MonoBehaviour
{
    #region IMPLEMENTATION

    /// <summary>
    /// EVTAREL LAUNCH LINK
    /// </summary>
    public static void EvtarelMoreApps()
    {
        // Opens the developer page listing the studio's other apps.
        Application.OpenURL("https://apps.example/store/developer?id=sample-studio");
    }

    /// <summary>
    /// EVTAREL SAMPLE APP
    /// </summary>
    public static void FreeApp()
    {
        Application.OpenURL("http://promo.example/freeapp.php");
    }

    /// <summary>
    /// EVTAREL RATE APP
    /// </summary>
    public static void RateApp()
    {
        Application.OpenURL("https://apps.example/store/details?id=com.example.ninjawizard");
    }

    #endregion // IMPLEMENTATION
}
