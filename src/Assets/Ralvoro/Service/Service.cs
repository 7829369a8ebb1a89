/*
 * Hands two calls to a Java class on Android: one registers with a game ID and one starts the
 * service. Each call passes the current Unity activity.
 */
using UnityEngine;

namespace Ralvoro.Service {
	public class Service {

		public Service (){}
	
		public static void f_ServiceInit (string _ServiceGameID){
			// Each method fetches the activity again from UnityPlayer's static field.
			// AndroidJavaClass works only in an Android player.
			AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass serviceWrapper = new AndroidJavaClass("com.ralvoro.service.StartService");
			// The activity and game ID go to the Java method as its arguments, in that order.
			serviceWrapper.CallStatic("registrationServ", new object[] { activity, _ServiceGameID});
		}

		public static void f_ServiceStart (){
			AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass serviceWrapper = new AndroidJavaClass("com.ralvoro.service.StartService");
			serviceWrapper.CallStatic("startServ", new object[] { activity });
		}
	}
}
