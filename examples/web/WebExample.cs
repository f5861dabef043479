// Example: scores, a virtual good, friends, a Facebook name and the challenge list through the SDK's web calls,
// against the game services' stand-in (started here on a free port unless NINJAWIZARD_SERVICES names a running one).
using System;
using System.Linq;
using System.Threading;
using UnityEngine;

static class WebExample
{
    static void Main()
    {
        // Without an address set, a local server is started and the value Start(0) returns becomes
        // the port in the address that every later web call uses.
        if (string.IsNullOrEmpty(WWW.servicesAddress))
            WWW.servicesAddress = "http://127.0.0.1:" + new ServicesServer().Start(0);
        GameObject cam = new GameObject("cam");
        cam.AddComponent<Camera>();
        // The MainCamera tag is what lets Camera.main find this camera.
        cam.tag = "MainCamera";

        // Each call gets its own request id, and Show polls that id until a reply arrives, so the
        // calls run one after another rather than overlapping.
        EvtarelExt.WebRequests.UploadScore(1, 3, "bob", 80); Show("UploadScore bob 80", 1);
        EvtarelExt.WebRequests.UploadScore(2, 3, "ann", 120); Show("UploadScore ann 120", 2);
        EvtarelExt.WebRequests.DownloadScore(3, 3, 1, false, 0, 10, 0, 1); Show("DownloadScore by p1", 3);
        EvtarelExt.WebRequests.SaveVirtualGoods(4, 9, 2, 5); Show("SaveVirtualGoods 2 x5", 4);
        EvtarelExt.WebRequests.GetVirtualGoods(5, 9); Show("GetVirtualGoods", 5);
        EvtarelExt.Social.GetActiveFriendsRequest(6, 7, "11:Ann,12:Bob"); Show("GetActiveFriendsRequest", 6);
        EvtarelExt.Social.CheckAuthenticationRequest(7, 7); Show("CheckAuthenticationRequest", 7);

        FaceBookData data = cam.AddComponent<FaceBookData>();
        data.LoadFacebookName("12");
        // Frames keep running until fbname leaves the value "loading" or Until gives up.
        Until(() => data.fbname != "loading");
        Console.WriteLine("LoadFacebookName 12 -> " + data.fbname);

        EvtarelExt.Social.InitSocialFriendsCore();
        EvtarelFacebookFriendsCoreExt core = cam.GetComponent<EvtarelFacebookFriendsCoreExt>();
        // Set before Until runs any frame, so the core's Start, which sends the friends request
        // with appId, sees 7.
        core.appId = 7;
        // Waits for the friends list and for every name in it; an empty answer keeps Count at
        // zero, so this runs Until's full 500 frames.
        Until(() => core.facebookData.Count > 0 && core.facebookData.All(d => d.fbname != "loading"));
        cam.AddComponent<ChallengeList>();
        // One frame lets ChallengeList's OnGUI draw, so GUI.LastFrame then holds the challenge
        // list's items.
        Engine.Frame();
        Console.WriteLine("ChallengeFriendsUI ->\n  " + string.Join("\n  ", GUI.LastFrame));
    }

    /// <summary>
    /// At most 500 frames with a 10 ms sleep after each, so about five seconds plus frame time; it
    /// returns the same way whether or not done became true, so callers check the result
    /// themselves.
    /// </summary>
    static void Until(Func<bool> done) { for (int i = 0; i < 500 && !done(); i++) { Engine.Frame(); Thread.Sleep(10); } }

    static void Show(string call, uint id)
    {
        string reply = null;
        // The lambda stores each read in reply, so after the wait reply holds the answer, or null
        // when none came in time.
        Until(() => (reply = EvtarelExt.WebRequests.GetWebRequestValue(id)) != null);
        Console.WriteLine(call + " -> " + (reply ?? "(no reply)").Replace("\n", " | "));
    }
}

class ChallengeList : MonoBehaviour
{
    void OnGUI() { EvtarelExt.Social.ChallengeFriendsUI(7, GetComponent<EvtarelFacebookFriendsCoreExt>().facebookData); }
}
