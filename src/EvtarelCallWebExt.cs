/*
 * Runs one queued web request per component and holds it back until every request registered in
 * EvtarelExt.WebRequests has finished. CallWeb stores the id and tries LateUpdate at once, and
 * LateUpdate retries each frame after that. The coroutine registers the WWW under the id, waits
 * for it, then removes the component, leaving the result in the shared dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EvtarelCallWebExt : MonoBehaviour
{   
    WWW m_www;
    public uint id;
    public string url;
    public WWWForm wwwForm;

    private bool m_isRequestProcessed = false;

    public WWW CallWeb(uint p_id)
    {
        id = p_id;
        m_isRequestProcessed = false;
        // Starts the request now unless an earlier one is still running; queued, it has no handle yet.
        LateUpdate();
        return m_www;
    }
    IEnumerator CallWebIE()
    {
        if(wwwForm != null)
        {
            EvtarelExt.WebRequests.AddValueToWebRequestDictionary(id, m_www = new WWW(url, wwwForm));
        }
        else
        {
            EvtarelExt.WebRequests.AddValueToWebRequestDictionary(id, m_www = new WWW(url));
        }

        yield return m_www;
        Destroy(this);
    }

    void LateUpdate()
    {
        foreach (KeyValuePair<uint, WWW> kvp in EvtarelExt.WebRequests.GetWebRequests())
        {
            if (kvp.Value == null)
                continue;

            if (!kvp.Value.isDone)
                return;
        }

        // The flag stops a later frame from starting the same request a second time.
        if (!m_isRequestProcessed)
        {
            m_isRequestProcessed = true;
            StartCoroutine(CallWebIE());
        }
    }
}
