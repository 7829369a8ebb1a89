/*
 * Thin bridge from C# to the native banner class: off Android each helper returns at once, and
 * otherwise it loads the Java class and calls one of its static methods. Only f_SentInit passes
 * the current activity, and Banner holds back the other calls until the init callback arrives.
 */
using UnityEngine;

namespace Ralvoro.Admob.Banner
{
    public class BannerSend : MonoBehaviour
    {
        #region Main
        protected static void f_SentInit(string _idBanner, int _bPos, float _offsetX, float _offsetY)
        {
            // Checking the platform first keeps the editor and other platforms from touching
            // AndroidJavaClass.
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }

            AndroidJavaClass player_Android = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity_Android = player_Android.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass banner_Android = new AndroidJavaClass("com.ralvoro.admob.Banner");
            // The argument order has to match the Java init method's parameters, since the call is
            // resolved by name and argument types.
            banner_Android.CallStatic("init", _bPos, _offsetX, _offsetY, activity_Android, _idBanner);
        }

        protected static void f_SentOther(string _method)
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }

            AndroidJavaClass banner_Android = new AndroidJavaClass("com.ralvoro.admob.Banner");
            banner_Android.CallStatic(_method);
        }

        protected static void f_SentOther(string _method, int _bPos, float _offsetX, float _offsetY)
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }

            AndroidJavaClass banner_Android = new AndroidJavaClass("com.ralvoro.admob.Banner");
            banner_Android.CallStatic(_method, _bPos, _offsetX, _offsetY);
        }
        #endregion Main

        protected static int f_SentGetBannerHeight()
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                // Returns 0 off Android, which C_Ads_Bg_AutoSize treats as having no banner
                // height.
                return 0;
            }

            AndroidJavaClass banner_Android = new AndroidJavaClass("com.ralvoro.admob.Banner");
            return banner_Android.CallStatic<int>("getBannerHeight");
        }
    }
}
