// Stand-ins for the Android side the game reaches through AndroidJavaClass: plain C# classes under the Java
// classes' own names. What the device would show is written as one line on standard output.
using UnityEngine;

namespace com.unity3d.player
{
    //Stands for Unity's Java player: the running activity, and messages from plug-ins to GameObjects
    public class UnityPlayer
    {
        public static android.app.Activity currentActivity = new android.app.Activity();

        //Sent to the components of the GameObject of that name at the next frame
        public static void UnitySendMessage(string gameObject, string methodName, string message)
        {
            Player.f_Message(gameObject, methodName, message);
        }
    }
}

namespace android.app
{
    //Stands for the game's activity: the one place the app's package, version name and version code are read from
    public class Activity
    {
        public string packageName = "com.ralvoro.balloons";
        public string versionName = "1.0";
        public string versionCode = "1";

        public android.content.ContentResolver getContentResolver() { return new android.content.ContentResolver(); }
    }
}

namespace android.content
{
    //Stands for the device's content resolver, handed to Settings.Secure
    public class ContentResolver { }
}

namespace android.provider
{
    public class Settings
    {
        //Stands for android.provider.Settings$Secure: the device's android_id ("" where the device gives none)
        public class Secure
        {
            public static string m_androidId = System.IO.File.Exists("/etc/machine-id") ? System.IO.File.ReadAllText("/etc/machine-id").Substring(0, 16) : "";

            public static string getString(android.content.ContentResolver resolver, string name)
            {
                return name == "android_id" ? m_androidId : null;
            }
        }
    }
}

namespace android.widget
{
    //Stands for android.widget.Toast: the toast's text is written
    public class Toast
    {
        public static int LENGTH_SHORT = 0;
        string m_text;

        public static Toast makeText(android.app.Activity context, string text, int duration) { return new Toast { m_text = text }; }
        public void show() { System.Console.WriteLine("[android] toast: " + m_text); }
    }
}
