using UnityEngine;

/// <summary>
/// Starts the Flurry session and ends it when the app pauses or quits.
/// </summary>
public class FlurrySupportScript : MonoBehaviour
{
    #region IMPLEMENTATION

    // VARIABLES
    bool isOff;

    void Awake()
    {
    }

    /// <summary>
    /// INIT FLURRY ANALYTICS - START SESSION
    /// </summary>
    void Start()
    {
        // isOff is cleared on pause, so FixedUpdate starts a new session once the app runs again.
        isOff = true;
        FlurryManager.InitFlurry();
    }

    /// <summary>
    /// CHECK IF SESSION START HAS BEEN DONE - START FLURRY
    /// </summary>
    void FixedUpdate()
    {
        if (!isOff)
        {
            isOff = true;
            FlurryManager.InitFlurry();
        }
    }

    /// <summary>
    /// CHECK FLURRY SERVICE STATUS
    /// </summary>
    void OnApplicationQuit()
    {
        if (!FlurryManager.isSessionStart)
            return;

        // FINISH FLURRY ANALYTICS - END SESSION
        FlurryManager.FlurryEndGameEvent();
        FlurryAndroid.onEndSession();
        // UPDATE SESION
        FlurryManager.isSessionStart = false;
    }

    /// <summary>
    /// PAUSE YOUR GAME - FLURRY RECORD
    /// </summary>
    void OnApplicationPause()
    {
        if (!FlurryManager.isSessionStart)
            return;

        // FINISH FLURRY ANALYTICS - END SESSION
        FlurryAndroid.onEndSession();
        // UPDATE SESION
        FlurryManager.isSessionStart = false;
        isOff = false;
    }

    #endregion // IMPLEMENTATION
}
