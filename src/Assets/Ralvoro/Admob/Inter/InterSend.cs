/*
 * Bridges to the native interstitial class: off Android both helpers return at once, and otherwise
 * they load the Java class and call a static method by name.
 */
using UnityEngine;

namespace Ralvoro.Admob.Inter
{
    public class InterSend : MonoBehaviour
    {
        #region Main
        protected static void f_SentInit(string _idInter)
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }

            AndroidJavaClass player_Android = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity_Android = player_Android.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass inter_Android = new AndroidJavaClass("com.ralvoro.admob.Interstitial");
            // Only init receives the current activity, along with the ad unit ID.
            inter_Android.CallStatic("init", activity_Android, _idInter);
        }

        protected static void f_SentOther(string _method)
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }

            AndroidJavaClass inter_Android = new AndroidJavaClass("com.ralvoro.admob.Interstitial");
            // _method must name a parameterless static Java method, such as load or show.
            inter_Android.CallStatic(_method);
        }
        #endregion Main
    }
}
