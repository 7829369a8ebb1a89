// Stand-in for the Unity player's loop and device services (UnityEngine), not Unity itself. Each frame:
// the plug-ins' messages, physics, Start before a component's first Update, Update (in the order the objects
// and components were made), due Invokes, coroutines, then Destroy. The host feeds taps and keys through Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public const float m_step = 1f / 60f;                                          //Fixed time step
        internal static readonly List<GameObject> ml_objects = new List<GameObject>();
        internal static readonly List<Invoked> ml_invokes = new List<Invoked>();
        internal static readonly List<Routine> ml_routines = new List<Routine>();
        static readonly Queue<string[]> mq_messages = new Queue<string[]>();
        static readonly Dictionary<(Type, string, int), MethodInfo> md_methods = new Dictionary<(Type, string, int), MethodInfo>();     //Scripts' methods by name
        static int m_frame;

        internal class Invoked { public MonoBehaviour m_owner; public string m_name; public float m_at; }
        internal class Routine { public MonoBehaviour m_owner; public string m_name; public IEnumerator m_routine; public int m_frame; public float m_at; public bool m_stopped; }

        public static bool f_IsQuit() { return Application.m_quit; }

        //A new start of the app: an empty scene at time 0, settings read from _prefsFile
        public static void f_Start(string _prefsFile)
        {
            ml_objects.Clear(); ml_invokes.Clear(); ml_routines.Clear(); mq_messages.Clear();
            Physics.ms_touching.Clear();
            m_frame = 0; Time.time = 0; Time.deltaTime = 0;
            Application.m_quit = false;
            Input.m_tap = false; Input.m_key = null;
            PlayerPrefs.f_Open(_prefsFile);
        }

        public static void f_Tap(float _x, float _y)
        {
            Input.m_tap = true;
            Input.m_mousePosition = new Vector3(_x, _y, 0);
            f_Frame();
        }

        public static void f_Key(KeyCode _key)
        {
            Input.m_key = _key;
            f_Frame();
        }

        //Frames for _seconds, at least one, until Application.Quit
        public static void f_Wait(float _seconds)
        {
            int n = Math.Max(1, (int)Math.Round(_seconds / m_step));
            for (int i = 0; i < n && !Application.m_quit; i++) f_Frame();
        }

        public static void f_Frame()
        {
            m_frame++;
            // Time moves by exactly 1/60 s a frame however long the frame takes, where Unity's
            // time follows the real clock.
            Time.time = m_frame * m_step;
            Time.deltaTime = m_step;
            for (int n = mq_messages.Count; n > 0; n--)
            {
                string[] m = mq_messages.Dequeue();
                GameObject o = ml_objects.FirstOrDefault(g => g.name == m[0] && g.activeInHierarchy);
                if (o != null) f_Send(o, m[1], m[2]);
            }
            Physics.f_Step();
            GameObject[] objects = ml_objects.ToArray();
            foreach (Component c in f_Live(objects)) if (!c.m_started) { c.m_started = true; f_Run(c, "Start"); }
            foreach (Component c in f_Live(objects)) if (c.m_started) f_Run(c, "Update");
            foreach (Invoked i in ml_invokes.Where(i => i.m_at <= Time.time).ToArray())
            {
                ml_invokes.Remove(i);
                if (!i.m_owner.gameObject.m_gone) f_Run(i.m_owner, i.m_name);
            }
            foreach (Routine r in ml_routines.ToArray())
            {
                if (r.m_stopped || !r.m_owner.gameObject.activeInHierarchy) ml_routines.Remove(r);
                else if (m_frame >= r.m_frame && Time.time >= r.m_at) f_Resume(r);
            }
            foreach (GameObject o in ml_objects) o.m_gone = f_Dead(o);
            ml_objects.RemoveAll(o => o.m_gone);
            Input.m_tap = false; Input.m_key = null;
        }

        static bool f_Dead(GameObject o)
        {
            return o.m_destroyAt <= Time.time || (o.transform.parent != null && f_Dead(o.transform.parent.gameObject));
        }

        static IEnumerable<Component> f_Live(GameObject[] _objects)
        {
            return from o in _objects from c in o.ml_components.ToArray() where o.activeInHierarchy select c;
        }

        //UnitySendMessage: delivered at the next frame, as the player does
        internal static void f_Message(string _objectName, string _method, string _text)
        {
            mq_messages.Enqueue(new[] { _objectName, _method, _text });
        }

        internal static void f_Send(GameObject _obj, string _method, object _arg)
        {
            foreach (Component c in _obj.ml_components.ToArray()) f_Run(c, _method, _arg);
        }

        internal static void f_StartCoroutine(MonoBehaviour _owner, IEnumerator _routine, string _name)
        {
            if (!_owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + _owner.gameObject.name + "' is inactive!");
                return;
            }
            Routine r = new Routine { m_owner = _owner, m_name = _name, m_routine = _routine };
            ml_routines.Add(r);
            f_Resume(r);
        }

        //Runs a coroutine to its next yield: null and a done WWW wait a frame, WaitForSeconds its time
        static void f_Resume(Routine r)
        {
            if (!r.m_routine.MoveNext()) { ml_routines.Remove(r); return; }
            r.m_frame = m_frame + 1;
            r.m_at = r.m_routine.Current is WaitForSeconds w ? Time.time + w.m_seconds : 0;
        }

        //A script's method by name, as Unity calls it (private too); an exception is logged, as Unity logs it
        static void f_Run(Component _target, string _name, params object[] _args)
        {
            try { f_Call(_target, _name, _args); }
            catch (Exception e) { Debug.Log(e); }
        }

        internal static object f_Call(object _target, string _name, params object[] _args)
        {
            (Type, string, int) key = (_target.GetType(), _name, _args.Length);
            if (!md_methods.TryGetValue(key, out MethodInfo m))
                md_methods[key] = m = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(mi => mi.Name == _name && mi.GetParameters().Length == _args.Length);
            return m == null ? null : m.Invoke(_target, BindingFlags.DoNotWrapExceptions, null, _args, null);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static bool m_tap;
        internal static KeyCode? m_key;
        internal static Vector3 m_mousePosition;
        public static Vector3 mousePosition { get { return m_mousePosition; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && m_tap; }
        public static bool GetKeyDown(KeyCode key) { return m_key == key; }
    }

    public enum KeyCode { Escape = 27 }

    public enum RuntimePlatform { Android = 11 }

    public enum SystemLanguage { Arabic, Bulgarian, Chinese, Dutch, English, German, Greek, Italian, Japanese, Polish, Portuguese, Romanian, Russian, Spanish }

    public static class Application
    {
        internal static bool m_quit;
        static readonly Dictionary<string, SystemLanguage> md_languages = new Dictionary<string, SystemLanguage> {
            { "ar", SystemLanguage.Arabic }, { "bg", SystemLanguage.Bulgarian }, { "zh", SystemLanguage.Chinese }, { "nl", SystemLanguage.Dutch },
            { "de", SystemLanguage.German }, { "el", SystemLanguage.Greek }, { "it", SystemLanguage.Italian }, { "ja", SystemLanguage.Japanese },
            { "pl", SystemLanguage.Polish }, { "pt", SystemLanguage.Portuguese }, { "ro", SystemLanguage.Romanian }, { "ru", SystemLanguage.Russian },
            { "es", SystemLanguage.Spanish } };

        /// <summary>
        /// Always Android here, whatever machine runs it; Unity reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        //The machine's culture (from LANG), for the languages the game knows, else English
        public static SystemLanguage systemLanguage
        {
            // A language missing from the table, French for one, gives English here, where Unity
            // returns that language.
            get { return md_languages.TryGetValue(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, out SystemLanguage l) ? l : SystemLanguage.English; }
        }

        public static void Quit() { m_quit = true; Console.WriteLine("[android] app quit"); }
        public static void OpenURL(string url) { Console.WriteLine("[android] open " + url); }
    }

    public struct Resolution { public int width, height; }

    public static class Screen
    {
        /// <summary>
        /// Settable here; in Unity width and height are read-only and come from the device.
        /// </summary>
        public static int width { get; set; }
        public static int height { get; set; }
        public static float dpi { get; set; }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    //Kept in a file, so that a setting lasts across starts
    public static class PlayerPrefs
    {
        static string m_file;
        static Dictionary<string, string> md_values = new Dictionary<string, string>();

        internal static void f_Open(string _file)
        {
            m_file = Path.GetFullPath(_file);
            md_values = File.Exists(m_file) ? File.ReadAllLines(m_file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        public static bool HasKey(string key) { return md_values.ContainsKey(key); }
        public static int GetInt(string key) { return md_values.TryGetValue(key, out string s) && int.TryParse(s, out int v) ? v : 0; }
        public static string GetString(string key) { return md_values.TryGetValue(key, out string s) ? s : ""; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetString(string key, string value)
        {
            md_values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(m_file));
            // The whole file is rewritten on every set, where Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            File.WriteAllLines(m_file, md_values.Select(p => p.Key + "\t" + p.Value));
        }
    }
}
