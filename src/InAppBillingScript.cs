/*
 * Holds static billing state shared by all instances, with the STATE_ constants as the values of
 * state.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppBillingScript : MonoBehaviour
{
    #region IMPLEMENTATION

    // STATE
    public const int STATE_INIT = 0;
    public const int STATE_READY = 1;
    public const int STATE_INIT_REJECTED = 2;
    public const int STATE_LISTEN = 3;
    public const int STATE_DONE = 4;
    public const int STATE_RESTORE_TRANSACTION = 5;
    public const int STATE_WAIT_RESTORE_TRANSACTION = 6;
    

    // VARIABLES
    public static int s_isReady;
    // EXTERN CALL INFO
    public static string s_listenToThis;
    // SPECIFIES STATE AS PER INFO
    public static int state;
    static Dictionary<string, int> s_purchaseList;

    // IS RESTORED ALREADY
    public static int s_isRestored = 0;

    /// <summary>
    /// initialization
    /// </summary>
    void Start()
    {
        // Start resets the shared statics, so each time a component of this type starts, readiness
        // and restore go back to -1, no message is held and state is STATE_INIT.
        s_isReady = -1;
        s_isRestored = -1;
        s_listenToThis = null;
        state = STATE_INIT;
    }
    
    void LateUpdate()
    {
    }

    #endregion // IMPLEMENTATION
}
