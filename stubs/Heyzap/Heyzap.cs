// Stand-in for the Heyzap SDK: not rebuilt; logs what it would show.
using UnityEngine;

namespace Heyzap {

	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		internal static bool started;

		public static void Start (string publisherId, int options) {
			Debug.Log ("Heyzap: start with publisher id " + publisherId);
			started = true;
		}
	}

	public static class HZInterstitialAd {
		static bool fetched;

		public static void Fetch () {
			Debug.Log ("Heyzap: fetch interstitial" + (HeyzapAds.started ? "" : " refused, not started"));
			fetched |= HeyzapAds.started;
		}

		public static bool IsAvailable () {
			return fetched;
		}

		public static void Show () {
			Debug.Log (fetched ? "Heyzap: show interstitial" : "Heyzap: no interstitial fetched");
			fetched = false;
		}
	}

	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener (string adState, string adTag);

		static bool fetched;
		static AdDisplayListener listener;

		public static void Fetch () {
			Debug.Log ("Heyzap: fetch incentivized video" + (HeyzapAds.started ? "" : " refused, not started"));
			fetched |= HeyzapAds.started;
		}

		public static bool IsAvailable () {
			return fetched;
		}

		public static void SetDisplayListener (AdDisplayListener value) {
			Debug.Log ("Heyzap: set incentivized display listener");
			listener = value;
		}

		// A shown video reports that it was watched to the end.
		public static void Show () {
			Debug.Log (fetched ? "Heyzap: show incentivized video" : "Heyzap: no incentivized video fetched");
			// Only the completion state is sent, and at once. The real SDK also reports show and
			// hide states around it.
			if (fetched && listener != null)
				listener ("incentivized_result_complete", "default");
			fetched = false;
		}
	}
}
