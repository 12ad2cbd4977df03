// Stand-in for the Android banner-ad plugin, reached through AndroidJavaClass / AndroidJavaObject.
// It logs each call and, like the plugin, answers a created or requested banner with onAdLoaded,
// sent on the next frame to the object named by setCallbackHandlerName.
namespace UnityEngine {
	public class AndroidJavaObject {
		protected string className;
		string handler;

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }

		public void Call (string methodName, params object[] args) {
			Debug.Log ("AndroidJavaObject " + className + "." + methodName + "(" + string.Join (", ", args) + ")");
			if (methodName == "setCallbackHandlerName")
				handler = (string)args [0];
			if ((methodName == "createBannerView" || methodName == "requestBannerAd") && handler != null) {
				string to = handler;
				Engine.nextFrame.Add (() => {
					GameObject go = GameObject.Find (to);
					if (go != null)
						go.SendMessage ("onAdLoaded", "loaded");
				});
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }
		public T GetStatic<T> (string fieldName) where T : AndroidJavaObject {
			return (T)new AndroidJavaObject (className + "." + fieldName);
		}
	}
}
