// Stand-in for the mobile plug-in's Google Analytics: nothing is sent; each hit is kept and logged.
using System.Collections.Generic;
using UnityEngine;

namespace SA.Analytics.Google {

	public static class Manager {
		public static AnalyticsClient Client { get; } = new AnalyticsClient ();

		public static void SetTrackingId (string id) {
			Debug.Log ("Analytics: tracking id " + id);
		}

		public static void StartTracking () {
			Debug.Log ("Analytics: start tracking");
		}
	}

	public class AnalyticsClient {
		readonly List<string> hits = new List<string> ();

		public IReadOnlyList<string> Hits { get { return hits; } }

		public void SendScreenHit (string screenName) {
			Hit ("screen " + screenName);
		}

		/// <summary>
		/// interactionHit is ignored and not kept in the hit; a real client sends it.
		/// </summary>
		public void SendEventHit (string category, string action, string label, int value, bool interactionHit) {
			Hit ("event " + category + " / " + action + " / " + label + " / " + value);
		}

		void Hit (string hit) {
			Debug.Log ("Analytics: " + hit);
			hits.Add (hit);
		}
	}
}
