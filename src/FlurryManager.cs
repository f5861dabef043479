/*
 * Wraps Flurry analytics calls in static methods: InitFlurry opens a session once and sets the
 * shared isSessionStart flag, and each event method logs one fixed event name. FlurrySupportScript
 * clears that flag after ending a session, so the next InitFlurry call opens a new one.
 */
using UnityEngine;

public class FlurryManager {

    #region IMPLEMENTATION

    public FlurryManager() { }

    // VARIABLES
    public static bool isSessionStart = false;

    /// <summary>
    /// INIT FLURRY SERVICE
    /// thru session Start
    /// </summary>
    public static void InitFlurry()
    {
        // Repeated calls while a session is open return here, so onStartSession runs only once per
        // session.
        if (isSessionStart)
            return;

        // INIT FLURRY ANALYTICS
        FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY");

        // UPDATE GAME SESION
        isSessionStart = true;
    }

    /// <summary>
    /// EVENTS
    /// </summary>
    public static void FlurryDeadEvent()
    {
        FlurryAndroid.logEvent("DEAD");
    }

    public static void FlurryEndGameEvent()
    {
        FlurryAndroid.logEvent("ENDGAME");
    }

    public static void FlurryStoreEvent()
    {
        FlurryAndroid.logEvent("STORE");
    }

    public static void Flurry1stPathEvent()
    {
        FlurryAndroid.logEvent("1STPATH");
    }

    public static void Flurry2ndPathEvent()
    {
        FlurryAndroid.logEvent("2NDPATH");
    }

    public static void Flurry3rdPathEvent()
    {
        FlurryAndroid.logEvent("3RDPATH");
    }

    #endregion // IMPLEMENTATION
}
