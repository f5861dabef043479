using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Asks for the player's Facebook friends' ids and keeps one FaceBookData (name and picture) per id.
/// </summary>
public class EvtarelFacebookFriendsCoreExt : MonoBehaviour
{
    public const uint FRIENDS_REQUEST_ID = 1001;

    public uint appId;
    public List<FaceBookData> facebookData = new List<FaceBookData>();

    void Start()
    {
        EvtarelExt.Social.GetAllFacebookFriendsIdsRequest(FRIENDS_REQUEST_ID, appId);
    }

    void Update()
    {
        string ids = EvtarelExt.WebRequests.GetWebRequestValue(FRIENDS_REQUEST_ID);
        if (ids == null)
            return;

        // The answer lists the ids separated by commas, semicolons or white space.
        foreach (string id in ids.Split(new char[] { ',', ';', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            FaceBookData data = gameObject.AddComponent(typeof(FaceBookData)) as FaceBookData;
            data.LoadFacebookName(id);
            data.LoadFacebookPicture(id);
            facebookData.Add(data);
        }
        enabled = false;
    }
}
