/*
 * Tests the static calls that ManagerGoogle and other scripts make into the Banner, Inter, GAB,
 * AppInfo and Service wrappers, each on a fresh start from Game. They check that banner and
 * interstitial calls reach the plug-ins only after the plug-in's inited answer has been delivered
 * on a frame. They also check which analytics hits reach the tests' collector and with which
 * fields, how event values and timings are derived from the time since the previous one, and that
 * app info and service calls pass through to the device.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Ralvoro.Admob.Banner;
using Ralvoro.Admob.Inter;
using Ralvoro.Service;
using Xunit;

//The scripts' public calls, as ManagerGoogle makes them, on the started scene
public class CallsTests : Game
{
    [Fact]
    public void BannerCalls_ReachThePlugInOnlyOnceItAnsweredInited()
    {
        // Before this test's first frame the banner's inited answer is still queued, so these
        // calls print nothing.
        Banner.f_Show();
        Banner.f_Hide();
        Assert.DoesNotContain("[admob] banner shown", f_Lines());
        Assert.DoesNotContain("[admob] banner hidden", f_Lines());
        Player.f_Frame();
        Banner.f_Show();
        Banner.f_Hide();
        Banner.f_Refresh();
        // LeftTop goes to the plug-in as position 0, and the offsets 2 and 3 pass unchanged.
        Banner.f_Position((int)BannerPosition.PositionType.LeftTop, 2, 3);
        Assert.Contains("[admob] banner shown\n[admob] banner hidden\n[admob] banner refreshed\n[admob] banner moved to position 0, offset 2 3", f_Lines());
    }

    [Fact]
    public void InterCalls_LoadOnceInited_ShowALoadedAdElseLoad_AndLoadAfterClosing()
    {
        // Trace: a show before inited does nothing. The frame delivers inited, which loads (1). A
        // show with no ad loaded loads again (2). The next frame delivers loaded, so the show
        // displays the ad. The following frame delivers closed, which loads once more (3).
        Inter.f_Show();
        Assert.Equal(0, f_Count("[admob] interstitial loaded"));
        Player.f_Frame();
        Assert.Equal(1, f_Count("[admob] interstitial loaded"));
        Inter.f_Show();
        Assert.Equal(2, f_Count("[admob] interstitial loaded"));
        Assert.Equal(0, f_Count("[admob] interstitial shown"));
        Player.f_Frame();
        Inter.f_Show();
        Assert.Equal(1, f_Count("[admob] interstitial shown"));
        Player.f_Frame();
        Assert.Equal(3, f_Count("[admob] interstitial loaded"));
    }

    [Fact]
    public void Analytics_EachCallPostsOneHitWithTheDefaultFields()
    {
        // Seven hits come out: the session start (sc=start), appview, event, timing, the purchase
        // as two hits (transaction, then item), and the session end (sc=end).
        GAB.f_Track_ScreenMain();
        GAB.f_Track_Event(new GAB_Event(GAB_Event.Category.GoTo, GAB_Event.ActionGoTo.AssessGoogle, "rate", 5.7f));
        GAB.f_Track_Timing(new GAB_Timing(GAB_Timing.Category.GameScena, "play", 2.5f, "round"));
        GAB.f_Track_Purchase(new GAB_Purchase(new GAB_Transaction("t1", "GooglePlay", "1.99", "0", "0", "USD"), new GAB_Item("t1", "No ads", "admob", "ads", "1.99", "1", "USD")));
        GAB.f_Track_SessionStop();
        var hits = f_Hits();
        Assert.Equal(new[] { "start", null, null, null, null, null, "end" }, hits.Select(h => h["sc"]));
        Assert.Equal(new[] { null, "appview", "event", "timing", "transaction", "item", null }, hits.Select(h => h["t"]));
        // The first eight fields of every hit come in this order; cid is the device's android_id,
        // and sr and vp are the host's screen size.
        Assert.All(hits, h => Assert.Equal("v=1 tid=UA-00000000-0 cid=" + m_androidId + " an=balloons av=balloons_GooglePlay_1.0 sr=800x480 vp=800x480 ul=English",
            string.Join(" ", h.AllKeys.Take(8).Select(k => k + "=" + h[k]))));
        // The event's 5.7 s since the last event gives 5 whole seconds; the timing's 2.5 s gives
        // 2500 ms.
        Assert.Equal(("5", "2500", "admob"), (hits[2]["ev"], hits[3]["utt"], hits[5]["ic"]));
    }

    [Fact]
    public void Analytics_WithoutTheDevicesIdARandomIdIsKept()
    {
        // With no android_id, a random "rnd." id is made; it survives the restart because
        // f_Restart keeps the settings file.
        android.provider.Settings.Secure.m_androidId = "";
        f_Restart();
        string id = f_Hits()[0]["cid"];
        Assert.StartsWith("rnd.", id);
        f_Restart();
        Assert.Equal(id, f_Hits()[0]["cid"]);
    }

    [Fact]
    public void Analytics_AFailedSendIsLogged()
    {
        // Stopping a listener right after it took a free port leaves a port where nothing listens;
        // posting through it fails, and the error appears on the next frame.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
        closed.Stop();
        GAB.f_Track_ScreenMain();
        Player.f_Frame();
        Assert.Contains("WWW Error: ", f_Lines());
    }

    [Fact]
    public void Analytics_EventValueIsWholeSecondsSinceTheLastAtLeast1_TimingIsMillisecondsSinceTheLast()
    {
        // Trace, with both last times at 0 after the restart. 5.7 gives 5. 6.2 minus 5.7 is 0.5,
        // which truncates to 0 and is raised to 1. 9.9 minus 6.2 is 3.7, giving 3. Timing keeps
        // its own last time: 1.5 minus 0 gives 1500 ms, and 2.25 minus 1.5 gives 750 ms.
        Assert.Equal(5, new GAB_Event(GAB_Event.Category.Buy, "buy", "admob", 5.7f).m_value);
        Assert.Equal(1, new GAB_Event(GAB_Event.Category.Buy, GAB_Event.ActionGS.Default, "", 6.2f).m_value);
        Assert.Equal(3, new GAB_Event(GAB_Event.Category.Buy, GAB_Event.ActionGoTo.AssessSite, "", 9.9f).m_value);
        Assert.Equal(1500, new GAB_Timing(GAB_Timing.Category.GoTo, "menu", 1.5f, "").m_timeInMS);
        Assert.Equal(750, new GAB_Timing(GAB_Timing.Category.GoTo, "menu", 2.25f, "").m_timeInMS);
    }

    [Fact]
    public void AppInfoAndService_AnswerFromTheDevice()
    {
        android.app.Activity activity = com.unity3d.player.UnityPlayer.currentActivity;
        Assert.Equal((activity.versionName, activity.versionCode, activity.packageName),
            (Ralvoro.AppInfo.AppInfo.f_GetVersionName(), Ralvoro.AppInfo.AppInfo.f_GetVersionCode(), Ralvoro.AppInfo.AppInfo.f_GetPackageName()));
        // The id passed at registration is the one the start line reports.
        Service.f_ServiceInit("42");
        Service.f_ServiceStart();
        Assert.Contains("[service] registered game 42\n[service] started for game 42", f_Lines());
    }
}
