/*
 * Holds a static string that Start resets to null and FixedUpdate compares with "Yes" on each
 * physics step.
 */
using UnityEngine;

public class TestPluginScript : MonoBehaviour
{
    void Start ()
    {

        s_listenToThis = null;
    }

    void FixedUpdate ()
    {
        if(TestPluginScript.s_listenToThis == "Yes")
        {   
        }
    }

    public static string s_listenToThis = null;
}
