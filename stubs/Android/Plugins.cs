// Stand-ins for the Java plug-ins in the game's APK (app info, AdMob, the Ralvoro service, the store's billing):
// plain C# classes under the Java classes' own names. What the device would show is written as one line;
// the plug-ins answer the game through UnityPlayer.UnitySendMessage, as the real ones do.
using System;
using com.unity3d.player;
using android.app;

namespace com.dradetec.appInfo
{
    //Stands for the AppInfo plug-in: the app's own values, from its activity
    public class AppInfo
    {
        public static string getVersionName(Activity activity) { return activity.versionName; }
        public static string getVersionCode(Activity activity) { return activity.versionCode; }
        public static string getPackageName(Activity activity) { return activity.packageName; }
    }
}

namespace com.ralvoro.admob
{
    //Stands for the AdMob banner plug-in; answers the GameObject "Banner"
    public class Banner
    {
        public static void init(int position, float offsetX, float offsetY, Activity activity, string idBanner)
        {
            Console.WriteLine("[admob] banner " + idBanner + " inited at position " + position + ", offset " + offsetX + " " + offsetY);
            // Both answers are sent inside init here. A real AdMob banner reports loaded only
            // after its network request.
            UnityPlayer.UnitySendMessage("Banner", "OnBannerInited", idBanner);
            UnityPlayer.UnitySendMessage("Banner", "OnBannerLoaded", idBanner);
        }

        public static void show() { Console.WriteLine("[admob] banner shown"); }
        public static void hide() { Console.WriteLine("[admob] banner hidden"); }
        public static void refresh() { Console.WriteLine("[admob] banner refreshed"); }
        public static void position(int position, float offsetX, float offsetY) { Console.WriteLine("[admob] banner moved to position " + position + ", offset " + offsetX + " " + offsetY); }

        //The ad's 50 dp in pixels
        public static int getBannerHeight() { return (int)Math.Round(50 * UnityEngine.Screen.dpi / 160); }
    }

    //Stands for the AdMob interstitial plug-in; answers the GameObject "Inter"
    public class Interstitial
    {
        public static void init(Activity activity, string idInter)
        {
            Console.WriteLine("[admob] interstitial " + idInter + " inited");
            UnityPlayer.UnitySendMessage("Inter", "OnInterInited", idInter);
        }

        public static void load()
        {
            Console.WriteLine("[admob] interstitial loaded");
            UnityPlayer.UnitySendMessage("Inter", "OnInterLoaded", "");
        }

        //The ad is shown, and the player closes it
        public static void show()
        {
            // The ad opens and closes at once here. A real interstitial stays up until the player
            // closes it.
            Console.WriteLine("[admob] interstitial shown");
            UnityPlayer.UnitySendMessage("Inter", "OnInterOpened", "");
            UnityPlayer.UnitySendMessage("Inter", "OnInterClosed", "");
        }
    }
}

namespace com.ralvoro.service
{
    //Stands for the Ralvoro service plug-in
    public class StartService
    {
        static string m_gameId;

        public static void registrationServ(Activity activity, string gameId)
        {
            m_gameId = gameId;
            Console.WriteLine("[service] registered game " + gameId);
        }

        public static void startServ(Activity activity) { Console.WriteLine("[service] started for game " + m_gameId); }
    }
}

namespace com.ralvoro.billing
{
    //Stands for the store's billing: it answers unpaid; only a test's own call sets m_paid.
    //Answers the GameObject "ManagerGoogle"
    public class Billing
    {
        public static bool m_paid;

        public static void purchase(Activity activity, string sku)
        {
            Console.WriteLine("[store] buy " + sku + ": " + (m_paid ? "paid" : "unpaid"));
            UnityPlayer.UnitySendMessage("ManagerGoogle", m_paid ? "OnBillingPurchased" : "OnBillingCanceled", sku);
        }
    }
}
