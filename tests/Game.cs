using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Web;
using UnityEngine;
using Ralvoro.Admob.Banner;
using Ralvoro.Admob.Inter;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

//The game as the example host runs it: a new start of the app for each test, on a settings file of its own;
//the game's and the device's lines are caught, and the hits reach a collector of the tests' own
public abstract class Game : IDisposable
{
    /// <summary>
    /// One collector for the whole process, on a free port. The queue is emptied on every restart.
    /// </summary>
    static readonly ConcurrentQueue<string> mq_hits = new ConcurrentQueue<string>();
    protected static readonly int m_port = Collector.f_Start(0, _hit => mq_hits.Enqueue(_hit));
    protected const string m_androidId = "a1b2c3d4e5f60718";
    readonly string m_prefs = Path.GetTempFileName();
    readonly StringWriter m_out = new StringWriter();
    protected ControlView m_view;

    protected Game()
    {
        // Sends every post through the collector, so no hit leaves the machine.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + m_port);
        android.provider.Settings.Secure.m_androidId = m_androidId;
        Console.SetOut(m_out);
        f_Restart();
    }

    public void Dispose() { File.Delete(m_prefs); }

    //The app started anew on the same device: the scripts' statics as at launch, the settings kept
    protected void f_Restart()
    {
        // Statics would otherwise keep the previous launch's state, including the event and timing
        // marks.
        GoogleAnalyticsBase.m_isInit = false;
        foreach (Type t in new[] { typeof(Banner), typeof(Inter) })
            foreach (FieldInfo f in t.GetFields(BindingFlags.NonPublic | BindingFlags.Static)) f.SetValue(null, false);
        GAB_Event.m_timeInput = 0;
        GAB_Timing.m_timeInput = 0;
        com.ralvoro.billing.Billing.m_paid = false;
        // Cleared before the start, so only this launch's lines and hits are seen.
        m_out.GetStringBuilder().Clear();
        mq_hits.Clear();
        Player.f_Start(m_prefs);
        m_view = Scene.f_Build();
        // One frame runs Start and delivers the first plug-in answers.
        Player.f_Frame();
    }

    protected string f_Lines() { return m_out.ToString(); }
    protected int f_Count(string _line) { return f_Lines().Split('\n').Count(l => l.Contains(_line)); }
    protected NameValueCollection[] f_Hits() { return mq_hits.Select(HttpUtility.ParseQueryString).ToArray(); }

    protected static void f_Tap(Vector3 _world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(_world);
        Player.f_Tap(p.x, p.y);
    }

    protected static void f_Tap(Enums.ButType _button)
    {
        f_Tap(UnityEngine.Object.FindObjectsOfType<ButtonType>().First(b => b.m_butType == _button).transform.position);
    }

    protected static void f_Play()
    {
        f_Tap(Enums.ButType.play);
        Player.f_Wait(1.1f);
    }

    protected static bool f_WaitUntil(Func<bool> _done, float _seconds)
    {
        // Steps one frame at a time, for at most _seconds of game time.
        for (float t = 0; t < _seconds && !_done(); t += Player.m_step) Player.f_Frame();
        return _done();
    }
}
