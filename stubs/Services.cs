// Stand-ins for the outside services the game calls: Unity Analytics, Unity Ads, Firebase Analytics
// and the app store. They print one line each, so that a run shows what the game asked of them.
using System;

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent(string customEventName) { Console.WriteLine("[analytics] " + customEventName); }
	}
}

namespace Firebase.Analytics {
	public class Parameter {
		internal string text;
		public Parameter(string name, string value) { text = name + "=" + value; }
	}

	public static class FirebaseAnalytics {
		public const string ParameterContentType = "content_type";
		public const string ParameterValue = "value";

		public static void LogEvent(string name, string parameterName, string parameterValue) {
			Console.WriteLine("[analytics] " + name + " " + parameterName + "=" + parameterValue);
		}

		public static void LogEvent(string name, params Parameter[] parameters) {
			Console.WriteLine("[analytics] " + name + " " + string.Join(" ", Array.ConvertAll(parameters, p => p.text)));
		}
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	// Every ad here is shown at once and a video is watched to the end.
	public static class Advertisement {
		public static void Load(string placementId) { Console.WriteLine("[ads] load " + placementId); }

		public static void Show(string placementId, ShowOptions showOptions = null) {
			Console.WriteLine("[ads] show " + placementId);
			showOptions?.resultCallback?.Invoke(ShowResult.Finished);
		}

		public static class Banner {
			public static void Show(string placementId) { Console.WriteLine("[ads] banner " + placementId); }
		}
	}
}

namespace UnityEngine.Purchasing {
	// The app store: a purchase answers unpaid; only a test's own call may make it pay.
	public static class AppStore {
		internal static bool pays;

		public static void Purchase(string productId, Action<bool> onResult) {
			Console.WriteLine("[store] " + productId + (pays ? " paid" : " not paid"));
			onResult(pays);
		}
	}
}
