// Stand-in for Unity Ads: not rebuilt; logs what it would show and reports a video as finished.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		// Only tests set this: the result a shown video reports.
		public static ShowResult TestResult = ShowResult.Finished;

		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId, bool testMode = false) {
			Debug.Log ("Unity Ads: initialize " + gameId + (testMode ? " in test mode" : ""));
			isInitialized = true;
		}

		public static bool IsReady (string zoneId = null) {
			return isInitialized;
		}

		public static void Show (string zoneId = null, ShowOptions options = null) {
			string zone = string.IsNullOrEmpty (zoneId) ? "default zone" : zoneId;
			ShowResult result = isInitialized ? TestResult : ShowResult.Failed;
			Debug.Log ("Unity Ads: show video at " + zone + ": " + result);
			if (options != null && options.resultCallback != null)
				options.resultCallback (result);
		}
	}
}
