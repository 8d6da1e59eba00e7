using UnityEngine;

namespace com.miralio.sdkminigame {
	public class GoogleAnalytics : MonoBehaviour {
		public string propertyID_Android = "UA-00000000-1";
		public string propertyID_IOS = "UA-00000000-2";
		private string bundleID = "com.miralio.sdkminigame";
		private string appName = "Cell Destroyer";
		private string appVersion = "6";
		private string screenRes = string.Empty;
		private string clientID = string.Empty;
		
		void Start () {
			bundleID = Application.identifier;
			appName = SDKManager.instance.nameGame;
			appVersion = Application.version;
			screenRes = Screen.width + "x" + Screen.height;
			clientID = SystemInfo.deviceUniqueIdentifier;
		}
		
		public void LogScreen (string title) {
			string propertyID = string.Empty;
			#if UNITY_ANDROID
				propertyID = propertyID_Android;
			#else //UNITY_IOS
				propertyID = propertyID_IOS;
			#endif
			
			title = WWW.EscapeURL(title);
			string url = "http://www.google-analytics.com/collect?" +
						"v=1" +
						"&ul=en-us" +
						"&t=appview" +
						"&sr=" + screenRes +
						"&an=" + WWW.EscapeURL(appName) +
						"&a=448166238" +
						"&tid=" + propertyID +
						"&aid=" + bundleID +
						"&cid=" + WWW.EscapeURL(clientID) +
						"&_u=.sB" +
						"&av=" + appVersion +
						"&_v=ma1b3" +
						"&cd=" + title +
						"&qt=2500&z=185";
			new WWW(url);
		}
	}
}
