/*
 * Reads the app's version name, version code and package name from a native Android class,
 * returning each as a string.
 */
using UnityEngine;

namespace Ralvoro.AppInfo
{
    public class AppInfo
    {
        public static string f_GetVersionName()
        {
            return GetAppInfo("getVersionName");
        }

        public static string f_GetVersionCode()
        {
            return GetAppInfo("getVersionCode");
        }

        public static string f_GetPackageName()
        {
            return GetAppInfo("getPackageName");
        }

        /// <summary>
        /// Each call fetches the current activity and passes it as the only argument. There is no
        /// platform check, so AndroidJavaClass must be usable when this runs.
        /// </summary>
        private static string GetAppInfo(string _metodName)
        {
            AndroidJavaClass player_Android = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity_Android = player_Android.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass appInfo_Android = new AndroidJavaClass("com.dradetec.appInfo.AppInfo");
            return appInfo_Android.CallStatic<string>(_metodName, activity_Android);
        }
    }
}
