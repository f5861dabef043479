/*
 * Runs the SDK's web and social calls against a ServicesServer started in-process. xUnit builds a
 * new instance for each test, so each test gets a new server, prefs file and main camera. Calls
 * are keyed by a numeric request id, and tests step frames with Reply or FramesUntil until the
 * answer is stored. The server logs each request into m_requests, so tests can check the fields
 * sent. Dispose stops the server and clears the address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// The SDK's web calls against the game services' stand-in, started in-process on a free port.
public class WebTests : IDisposable
{
    readonly ServicesServer m_server = new ServicesServer();
    readonly List<string> m_requests = new List<string>();

    public WebTests()
    {
        Play.Fresh();
        // The log callback can run off the test thread, so adds here and reads in the tests both
        // lock m_requests.
        m_server.Log = line => { lock (m_requests) m_requests.Add(line); };
        // Port 0 lets Start pick a free port, which it returns for the address.
        WWW.servicesAddress = "http://127.0.0.1:" + m_server.Start(0);
        GameObject cam = new GameObject("cam");
        cam.AddComponent<Camera>();
        // Tagged so that Camera.main finds it; tests attach SDK components to this object.
        cam.tag = "MainCamera";
    }

    public void Dispose()
    {
        m_server.Stop();
        WWW.servicesAddress = null;
    }

    /// Steps frames until the request's reply is in (or a few seconds pass).
    static string Reply(uint id)
    {
        // Runs at most 500 frames with 10 ms sleeps, about five seconds. On timeout it returns
        // null, so the caller's Assert.Equal fails instead of hanging.
        for (int i = 0; i < 500; i++)
        {
            Engine.Frame();
            string value = EvtarelExt.WebRequests.GetWebRequestValue(id);
            if (value != null) return value;
            Thread.Sleep(10);
        }
        return null;
    }

    static void FramesUntil(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++) { Engine.Frame(); Thread.Sleep(10); }
    }

    [Fact]
    public void UploadedScoresComeBackFromDownloadScoreInOrder()
    {
        EvtarelExt.WebRequests.UploadScore(1, 3, "bob", 80);
        EvtarelExt.WebRequests.UploadScore(2, 3, "ann", 120);
        EvtarelExt.WebRequests.DownloadScore(3, 3, 1, false, 0, 10, 0, 1);

        // ann was uploaded second but comes first, with the higher score.
        Assert.Equal("ann,120\nbob,80", Reply(3));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SavedVirtualGoodComesBackWithItsQuantity()
    {
        EvtarelExt.WebRequests.SaveVirtualGoods(4, 9, 2, 5);
        Assert.Equal("OK", Reply(4));
        EvtarelExt.WebRequests.GetVirtualGoods(5, 9);
        Assert.Equal("2,5", Reply(5));

        // With no request running, CallWeb hands back the request it started.
        EvtarelCallWebExt call = Camera.main.gameObject.AddComponent<EvtarelCallWebExt>();
        call.url = "http://services.example/unity3d/debug/virtualgoods/download.php";
        call.wwwForm = new WWWForm();
        call.wwwForm.AddField("sid", "9");
        call.wwwForm.AddField("phoneid", SystemInfo.deviceUniqueIdentifier);
        WWW www = call.CallWeb(6);
        Assert.NotNull(www);
        Assert.Equal("2,5", Reply(6));
        Assert.Equal("2,5", www.text);
    }

    [Fact]
    public void FriendsAndAuthenticationRequestsReachTheServerWithTheirFields()
    {
        // Order matters here: authentication reads 0 before GetActiveFriendsRequest for app 7 and
        // 1 after it.
        EvtarelExt.Social.CheckAuthenticationRequest(6, 7);
        Assert.Equal("0", Reply(6));
        EvtarelExt.Social.GetActiveFriendsRequest(7, 7, "11:Ann,12:Bob");
        Assert.Equal("11,12", Reply(7));
        EvtarelExt.Social.CheckAuthenticationRequest(8, 7);
        Assert.Equal("1", Reply(8));
        EvtarelExt.Social.GetAllFacebookFriendsIdsRequest(9, 7);
        Assert.Equal("11,12", Reply(9));

        string phone = "phoneid=" + SystemInfo.deviceUniqueIdentifier;
        // The data field is form-encoded, with ':' as %3A and ',' as %2C.
        lock (m_requests)
            Assert.Contains(m_requests, r => r.StartsWith("POST /social/facebook/getactivefriends.php [appid=7&" + phone + "&data=11%3AAnn%2C12%3ABob]"));
    }

    [Fact]
    public void FriendsCoreLoadsEachFriendsFacebookName()
    {
        EvtarelExt.Social.GetActiveFriendsRequest(10, 7, "11:Ann,12:Bob");
        Assert.NotNull(Reply(10));
        EvtarelExt.Social.InitSocialFriendsCore();
        EvtarelFacebookFriendsCoreExt core = Camera.main.GetComponent<EvtarelFacebookFriendsCoreExt>();
        core.appId = 7;

        // Waits until both friends have entries and no name still reads loading.
        FramesUntil(() => core.facebookData.Count == 2 && core.facebookData.All(d => d.fbname != "loading"));
        Assert.Equal(new[] { "Ann", "Bob" }, core.facebookData.Select(d => d.fbname));
        Assert.Empty(Engine.Errors);

        // Play on a row closes the list's layout groups before it answers the row.
        ChallengeList list = Camera.main.gameObject.AddComponent<ChallengeList>();
        Engine.Frame();
        // The second Play button belongs to row 1, so chosen becomes 1.
        Play.Tap(GUI.LastFrame.Where(g => g.Text == "Play").ElementAt(1));
        Assert.Equal(1, list.chosen);
        Assert.False(Play.PrintedStart("[log] error: GUI Error"));
    }

    class ChallengeList : MonoBehaviour
    {
        public int chosen = -1;
        /// <summary>
        /// Only a non-negative result replaces chosen, which starts at -1.
        /// </summary>
        void OnGUI() { int row = EvtarelExt.Social.ChallengeFriendsUI(7, GetComponent<EvtarelFacebookFriendsCoreExt>().facebookData); if (row >= 0) chosen = row; }
    }

    [Fact]
    public void LoginAndSharesOpenTheirAddresses()
    {
        EvtarelExt.Social.LoginFacebook(7, "fb1", "secret");
        EvtarelExt.Social.ShareFacebook("my time: 1 : 5 & #2", "link", "cap", "desc", "pic", "fb1", "back");
        EvtarelExt.Social.ShareTwitter("hello & #1");

        Assert.True(Play.Printed("[url] http://www.facebook.com/dialog/oauth/?client_id=fb1&redirect_uri=http://services.example/social/facebook/fallback.php&state="
            + SystemInfo.deviceUniqueIdentifier + ";7;fb1"));
        // The secret passed to LoginFacebook must appear in no printed line.
        Assert.DoesNotContain(Device.Lines, l => l.Contains("secret"));
        // Only the name is percent-encoded here: spaces become %20, ':' %3A, '&' %26 and '#' %23.
        Assert.True(Play.Printed("[url] http://www.facebook.com/dialog/feed?app_id=fb1&link=link&picture=pic&name=my%20time%3A%201%20%3A%205%20%26%20%232&caption=cap&description=desc&redirect_uri=back"));
        Assert.True(Play.Printed("[url] http://services.example/social/twitter/index.php?msg=hello%20%26%20%231"));
    }

    [Fact]
    public void UnreachableServerGivesNoValueAndLogsTheError()
    {
        // Stopping the server first makes the request fail, so the error path runs.
        m_server.Stop();
        EvtarelExt.WebRequests.GetVirtualGoods(11, 9);

        var values = new List<string>();
        FramesUntil(() => { values.Add(EvtarelExt.WebRequests.GetWebRequestValue(11)); return Play.PrintedStart("[log] ERROR: "); });
        Assert.True(Play.PrintedStart("[log] ERROR: "));
        // Every value polled while waiting was null, and an id never used, 99, also gives null.
        Assert.All(values, Assert.Null);
        Assert.Null(EvtarelExt.WebRequests.GetWebRequestValue(99));
    }
}
