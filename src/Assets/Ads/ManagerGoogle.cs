/*
 * Sets up the game's Android side when the scene starts, and gives other scripts static entry
 * points to it. Start begins analytics. It then sets up the bottom-centre banner, unless the saved
 * "admob" setting is 0, in which case it hides the remove-ads button instead. The interstitial and
 * the game service start either way. The static helpers call Java classes through AndroidJavaClass
 * with Unity's current activity, and the store's purchase result comes back by message to
 * OnBillingPurchased or OnBillingCanceled.
 */
using UnityEngine;
using Ralvoro.Admob.Banner;
using Ralvoro.Admob.Inter;
using Ralvoro.AppInfo;
using Ralvoro.Service;

public class ManagerGoogle : MonoBehaviour
{
    #region FIELD
    public GAB mc_gab;
    public ControlView mc_controlView;
    public string m_nameMarket = "GooglePlay";
    public string m_idBanner = "ca-app-pub-0000000000000000/0000000000";
    public string m_idInter = "ca-app-pub-0000000000000000/0000000001";
    public string m_idServiceGame = "0";
    public static string m_urlSite = "market://search?q=pub:Ralvoro";
    #endregion FIELD

    #region METOD_MAIN
    void Start()
    {
        mc_gab.f_Init(GAB.m_idAppAnalitics, m_nameMarket);
        // A missing key, or any stored value but 0, means ads are on.
        if (!PlayerPrefs.HasKey("admob") || PlayerPrefs.GetInt("admob") != 0)
        {
            Banner.f_Init(m_idBanner, (int)BannerPosition.PositionType.DownCenter, 0, 0);
        }
        else
        {
            mc_controlView.But_Admob_obj.SetActive(false);
        }
        Inter.f_Init(m_idInter);
        // Registration has to come first, because the start call reports the game id that
        // registration stored.
        Service.f_ServiceInit(m_idServiceGame);
        Service.f_ServiceStart();
    }
    #endregion METOD_MAIN

    #region METOD_PUBLIC
    public static string f_GetAppPackage()
    {
        return AppInfo.f_GetPackageName();
    }

    public static string f_GetAppVersion()
    {
        return AppInfo.f_GetVersionName();
    }

    public static void f_ToastShow(string _text)
    {
        AndroidJavaClass toast_Android = new AndroidJavaClass("android.widget.Toast");
        toast_Android.CallStatic<AndroidJavaObject>("makeText", f_Activity(), _text, toast_Android.GetStatic<int>("LENGTH_SHORT")).Call("show");
    }

    public static void f_AssessYourGoogle()
    {
        Application.OpenURL("market://details?id=" + f_GetAppPackage());
    }

    public static void f_AssessYourSite()
    {
        Application.OpenURL(m_urlSite);
    }

    public static void f_BillingPurchase(string _sku)
    {
        AndroidJavaClass billing_Android = new AndroidJavaClass("com.ralvoro.billing.Billing");
        // Returns at once; the store's answer arrives later through the callbacks below, which are
        // found by method name.
        billing_Android.CallStatic("purchase", f_Activity(), _sku);
    }

    public static void f_BannerHide()
    {
        Banner.f_Hide();
    }

    public static void f_InterShow()
    {
        Inter.f_Show();
    }

    /// <summary>
    /// Each call makes a new AndroidJavaClass and reads the activity from the player's static
    /// field.
    /// </summary>
    static AndroidJavaObject f_Activity()
    {
        AndroidJavaClass player_Android = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return player_Android.GetStatic<AndroidJavaObject>("currentActivity");
    }
    #endregion METOD_PUBLIC

    #region CALLBACK
    public void OnBillingPurchased(string _sku)
    {
        print(">>_Billing_Purchased - " + _sku);
        // Only a completed purchase reaches ControlView; a cancel is only printed.
        mc_controlView.f_Buy_Admob();
    }

    public void OnBillingCanceled(string _sku)
    {
        print(">>_Billing_Canceled - " + _sku);
    }
    #endregion CALLBACK
}
