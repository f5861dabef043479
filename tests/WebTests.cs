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
        m_server.Log = line => { lock (m_requests) m_requests.Add(line); };
        WWW.servicesAddress = "http://127.0.0.1:" + m_server.Start(0);
        GameObject cam = new GameObject("cam");
        cam.AddComponent<Camera>();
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
    }

    [Fact]
    public void FriendsAndAuthenticationRequestsReachTheServerWithTheirFields()
    {
        EvtarelExt.Social.CheckAuthenticationRequest(6, 7);
        Assert.Equal("0", Reply(6));
        EvtarelExt.Social.GetActiveFriendsRequest(7, 7, "11:Ann,12:Bob");
        Assert.Equal("11,12", Reply(7));
        EvtarelExt.Social.CheckAuthenticationRequest(8, 7);
        Assert.Equal("1", Reply(8));
        EvtarelExt.Social.GetAllFacebookFriendsIdsRequest(9, 7);
        Assert.Equal("11,12", Reply(9));

        string phone = "phoneid=" + SystemInfo.deviceUniqueIdentifier;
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

        FramesUntil(() => core.facebookData.Count == 2 && core.facebookData.All(d => d.fbname != "loading"));
        Assert.Equal(new[] { "Ann", "Bob" }, core.facebookData.Select(d => d.fbname));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LoginAndSharesOpenTheirAddresses()
    {
        EvtarelExt.Social.LoginFacebook(7, "fb1", "secret");
        EvtarelExt.Social.ShareFacebook("name", "link", "cap", "desc", "pic", "fb1", "back");
        EvtarelExt.Social.ShareTwitter("hello");

        Assert.True(Play.Printed("[url] http://www.facebook.com/dialog/oauth/?client_id=fb1&redirect_uri=http://services.example/social/facebook/fallback.php&state="
            + SystemInfo.deviceUniqueIdentifier + ";7;fb1;secret"));
        Assert.True(Play.PrintedStart("[url] http://www.facebook.com/dialog/feed?app_id=fb1&link=link&"));
        Assert.True(Play.Printed("[url] http://services.example/social/twitter/index.php?msg=hello"));
    }

    [Fact]
    public void UnreachableServerGivesNoValueAndLogsTheError()
    {
        m_server.Stop();
        EvtarelExt.WebRequests.GetVirtualGoods(11, 9);

        var values = new List<string>();
        FramesUntil(() => { values.Add(EvtarelExt.WebRequests.GetWebRequestValue(11)); return Play.PrintedStart("[log] ERROR: "); });
        Assert.True(Play.PrintedStart("[log] ERROR: "));
        Assert.All(values, Assert.Null);
        Assert.Null(EvtarelExt.WebRequests.GetWebRequestValue(99));
    }
}
