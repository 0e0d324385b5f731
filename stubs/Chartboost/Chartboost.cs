// Stand-in for the Chartboost SDK: not rebuilt; logs what it would show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {

	public enum CBImpressionError { Internal, InternetUnavailable, NetworkFailure, NoAdFound }

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ("Default");

		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	public static class Chartboost {

		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		static bool started;
		static readonly HashSet<string> interstitials = new HashSet<string> ();
		static readonly HashSet<string> rewardedVideos = new HashSet<string> ();

		public static void CreateWithAppId (string appId, string appSignature) {
			Debug.Log ("Chartboost: start with app id " + appId);
			started = true;
		}

		public static void setAutoCacheAds (bool value) {
			Debug.Log ("Chartboost: auto cache " + value);
		}

		public static void cacheInterstitial (CBLocation location) {
			Debug.Log ("Chartboost: cache interstitial at " + location + (started ? "" : " refused, not started"));
			if (started)
				interstitials.Add (location.ToString ());
		}

		public static void cacheRewardedVideo (CBLocation location) {
			Debug.Log ("Chartboost: cache rewarded video at " + location + (started ? "" : " refused, not started"));
			if (started)
				rewardedVideos.Add (location.ToString ());
		}

		public static bool hasInterstitial (CBLocation location) {
			return interstitials.Contains (location.ToString ());
		}

		public static bool hasRewardedVideo (CBLocation location) {
			return rewardedVideos.Contains (location.ToString ());
		}

		public static void showInterstitial (CBLocation location) {
			if (!interstitials.Remove (location.ToString ())) {
				Debug.Log ("Chartboost: no interstitial cached at " + location);
				return;
			}
			Debug.Log ("Chartboost: show interstitial at " + location);
			// The close event fires at once in this stub, with no ad shown, while the real SDK
			// raises it when the user closes the ad.
			if (didCloseInterstitial != null)
				didCloseInterstitial (location);
		}

		public static void showRewardedVideo (CBLocation location) {
			if (!rewardedVideos.Remove (location.ToString ())) {
				Debug.Log ("Chartboost: no rewarded video cached at " + location);
				return;
			}
			Debug.Log ("Chartboost: show rewarded video at " + location);
			// The reward is fixed at 1 here, while the real SDK passes the amount set for the
			// location.
			if (didCompleteRewardedVideo != null)
				didCompleteRewardedVideo (location, 1);
		}

		public static void showMoreApps (CBLocation location) {
			Debug.Log ("Chartboost: show more apps at " + location);
		}
	}
}
