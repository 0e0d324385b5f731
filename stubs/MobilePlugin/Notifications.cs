// Stand-in for the mobile plug-in's local notifications: nothing is shown; each one is kept and logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern {

	public class Singleton<T> where T : class, new() {
		static T instance;

		public static T Instance { get { return instance ?? (instance = new T ()); } }
	}
}

public class UM_NotificationController {
	readonly List<(string title, string message, int seconds)> scheduled = new List<(string title, string message, int seconds)> ();

	public IReadOnlyList<(string title, string message, int seconds)> Scheduled { get { return scheduled; } }

	public int ScheduleLocalNotification (string title, string message, int seconds) {
		Debug.Log ("Notifications: schedule \"" + title + "\" \"" + message + "\" in " + seconds + " s");
		scheduled.Add ((title, message, seconds));
		return scheduled.Count;
	}
}

public class AndroidNotificationManager {
	public static AndroidNotificationManager Instance { get; } = new AndroidNotificationManager ();

	public event Action<int> OnNotificationIdLoaded;

	// The app was not started from a notification: the id is 0.
	public void LocadAppLaunchNotificationId () {
		Debug.Log ("Notifications: launch notification id 0");
		if (OnNotificationIdLoaded != null)
			OnNotificationIdLoaded (0);
	}
}
