// Stand-in for AdMob through the mobile plug-in: not rebuilt; logs what it would show, and nothing ever loads.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { BANNER, SMART_BANNER, MEDIUM_RECTANGLE }

public class GoogleMobileAdSettings {
	public static GoogleMobileAdSettings Instance { get; } = new GoogleMobileAdSettings ();

	public string Android_BannersUnitId = "";
	public string Android_InterstisialsUnitId = "";
	public string Android_RewardedVideoAdUnitId = "";
	public string IOS_BannersUnitId = "";
	public string IOS_InterstisialsUnitId = "";
	public string IOS_RewardedVideoAdUnitId = "";
	public string WP8_BannersUnitId = "";
	public string WP8_InterstisialsUnitId = "";
	public string WP8_RewardedVideoAdUnitId = "";
}

// There is no ad network, so the loaded and closed events never fire.
#pragma warning disable 67
public static class UM_AdManager {

	public static event Action OnInterstitialLoaded;
	public static event Action OnInterstitialClosed;

	static int lastBanner;
	static readonly HashSet<int> banners = new HashSet<int> ();

	public static void ResetActions () {
		Debug.Log ("AdMob: reset actions");
		OnInterstitialLoaded = null;
		OnInterstitialClosed = null;
	}

	public static void Init () {
		Debug.Log ("AdMob: init");
	}

	public static void StartInterstitialAd () {
		Debug.Log ("AdMob: start interstitial");
	}

	public static void LoadInterstitialAd () {
		Debug.Log ("AdMob: load interstitial, nothing loads");
	}

	public static void ShowInterstitialAd () {
		Debug.Log ("AdMob: no interstitial loaded to show");
	}

	public static int CreateAdBanner (TextAnchor anchor, GADBannerSize size) {
		lastBanner++;
		banners.Add (lastBanner);
		Debug.Log ("AdMob: create banner " + lastBanner + " " + size + " at " + anchor);
		return lastBanner;
	}

	/// <summary>
	/// ShowBanner and HideBanner only log: nothing appears on screen or hides, and the id is
	/// checked only for the log text, where a real ad plugin shows or hides the banner.
	/// </summary>
	public static void ShowBanner (int id) {
		Debug.Log ("AdMob: show banner " + id + (banners.Contains (id) ? "" : ", no such banner"));
	}

	public static void HideBanner (int id) {
		Debug.Log ("AdMob: hide banner " + id);
	}
}

public class AndroidAdMobController {
	public static AndroidAdMobController Instance { get; } = new AndroidAdMobController ();

	public event Action OnRewardedVideoLoaded;
	public event Action OnRewardedVideoAdClosed;

	public void SetRewardedVideoAdUnitID (string id) {
		Debug.Log ("AdMob: rewarded video unit id " + id);
	}

	public void LoadRewardedVideo () {
		Debug.Log ("AdMob: load rewarded video, nothing loads");
	}

	public void ShowRewardedVideo () {
		Debug.Log ("AdMob: no rewarded video loaded to show");
	}
}
#pragma warning restore 67
