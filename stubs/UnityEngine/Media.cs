// Stand-in for Unity's sprites, sound, waits and web requests (UnityEngine), not Unity itself.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    //Blank placeholder art: a sprite is its name
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    //A sound plays until Stop when it loops, else for its length
    public class AudioSource : Component
    {
        public bool loop;
        const float m_length = 1;
        bool m_play;
        float m_timeStart;

        public bool isPlaying { get { return m_play && (loop || Time.time < m_timeStart + m_length); } }
        public void Play() { m_play = true; m_timeStart = Time.time; }
        public void Stop() { m_play = false; }
    }

    public class WaitForSeconds
    {
        internal float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> ml_fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { ml_fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    //POSTs the form with HttpClient (its proxy comes from http_proxy); done when the answer came
    public class WWW
    {
        public string error;

        public WWW(string url, WWWForm form)
        {
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                using (HttpResponseMessage answer = client.PostAsync(url, new FormUrlEncodedContent(form.ml_fields)).GetAwaiter().GetResult())
                    if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
            }
            catch (Exception e) { error = e.Message; }
        }
    }
}
