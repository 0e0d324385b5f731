using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using SA.Analytics.Google;
using SA.Common.Pattern;
using UnityEngine.Advertisements;
using ChartboostSDK;
using Heyzap;
using System.Collections.Generic;
using System;

public class IntegrationManager : MonoBehaviour {

public enum typeOfSharing
{
	Native_Text,
	Native_ScreenShot,
	Facebook_Text,
	Facebook_ScreenShot,
	Facebook_Texture,
	WhatsApp,
	Twitter_text,
	Twitter_ScreenShot

}
	public bool NeedPopup;

	public GameObject CanvasObj;

	public GameObject PopUpObj;
	public bool hasUnityAds;
	public bool hasGoogleMobileAds;
	public bool hasHeyzappAds;
	public bool hasChartboostAds;

	public bool 	hasLocalNotification;
	public bool     hasAnalytics;
	public bool 	hasInappPurchases;

	static bool ObjCreated;
	
	protected static IntegrationManager _instance = null;
	
	public static IntegrationManager Instance
	{
		get
		{
			if (_instance == null) {
				
				_instance = FindObjectOfType(typeof(IntegrationManager)) as IntegrationManager;
				
				
			}
			
			return _instance;
		}
	}

	//This Function Will Initialize a  ref Cavas GameObjet
	public void SetCanvas(GameObject _ParentForPopUp)
	{
		CanvasObj = _ParentForPopUp;
	}

	public GameObject GetCanvas()
	{
		return CanvasObj;
	}
	

	void Awake () {
		//This function is to make game persist dont destroy accross scenes from this scene
		//It Will Do When Every Scene Load
		
		//First You Need to Check If Another Objet of Same Kind Already Exits
		if(!ObjCreated)
		{
			//Will Make This Object Persist in Accross of Every Scene
			DontDestroyOnLoad(this.gameObject);
			//Yes It Will Set Cz to Update The Value of Objcreated Bool
			ObjCreated = true;
		}
		else
		{
			//Now If The Value Was True Then It Will Destory All The Rest Objectes Which Will Occur At The Time of Game Launch
			//So Right Now It Will Already Exist And Will Set To True and Will Destory All The Rest
			Destroy(this.gameObject);
		}


	}

	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("RemoveAds"))
		{
			PlayerPrefs.SetString("RemoveAds", "false");
		}
		if(hasAnalytics)
		{
			StartGoogleAnalytics();
		}
		if(hasGoogleMobileAds)
		{
			StartAdmob();
		}
		
		//Starting Unity Ads
		if(hasUnityAds)
		{
			StartUnityAds();
		}
		//Starting Heyzap
		if(hasHeyzappAds)
		{
			StartHeyzApp();
		}
		if(hasLocalNotification)
		{
			LoadLaunchNotification();
		}
		if(hasInappPurchases)
		{
			UM_InAppPurchaseManager.Client.OnBillingConnectFinished += OnConnectFinished;
			UM_InAppPurchaseManager.Client.Connect();
		}
				//Start ChartBoost
		if(hasChartboostAds)
		{
			StartChartboost();
			Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		}
		UM_AdManager.OnInterstitialClosed += InterstitialsClosed;
		UM_AdManager.OnInterstitialLoaded += InterstitialsLoaded;
	}

	public void StartAdmob()
	{
		for(int i = 0; i < Settings.Length; i++)
		{
			if(Settings[i].PlatformType == myPlatform.typeOfPlatform.Google)
			{
				GoogleMobileAdSettings.Instance.Android_BannersUnitId = Settings[i].getBannerID();
				GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.Android_RewardedVideoAdUnitId = Settings[i].getRewardedID();
				AndroidAdMobController.Instance.SetRewardedVideoAdUnitID(Settings[i].getRewardedID());
			}
			else if(Settings[i].PlatformType == myPlatform.typeOfPlatform.IOS)
			{
				GoogleMobileAdSettings.Instance.IOS_BannersUnitId = Settings[i].getBannerID();
			    GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.IOS_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}
			else if(Settings[i].PlatformType == myPlatform.typeOfPlatform.Windows)
			{
				GoogleMobileAdSettings.Instance.WP8_BannersUnitId = Settings[i].getBannerID();
				GoogleMobileAdSettings.Instance.WP8_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.WP8_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}
		}
		AndroidAdMobController.Instance.OnRewardedVideoLoaded+= RewardedLoaded;
		AndroidAdMobController.Instance.OnRewardedVideoAdClosed += RewardedClosed;

		UM_AdManager.ResetActions ();
		UM_AdManager.Init();		
		UM_AdManager.StartInterstitialAd();
		UM_AdManager.LoadInterstitialAd ();
		banner = UM_AdManager.CreateAdBanner ( TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER );
		LoadRewardedVideoAd();
	}
		
		public void RewardedLoaded()
		{
			LoadRewardedVideoAd();
		}
		public void RewardedClosed()
		{
			LoadRewardedVideoAd();
		}
		public void ShowBanner()
		{
			if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
			{
				return;
			}
			UM_AdManager.ShowBanner(banner);
		}
		public void HideBanner()
		{
			UM_AdManager.HideBanner(banner);
		}
		[Header("	***Google Ads Settings***")]
		public myPlatform[] Settings;
		int banner;


		bool isInterstitialsAvailable = false;

		void  InterstitialsLoaded () {
			isInterstitialsAvailable = true;
		}
		
		void InterstitialsClosed () {
			isInterstitialsAvailable = false;
			UM_AdManager.LoadInterstitialAd ();
		}
		public void ShowAdmobInterstetials()
		{
			if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
			{
				return;
			}
			UM_AdManager.ShowInterstitialAd();
		}
	/// Use this for ads loading and showing
	public void LoadRewardedVideoAd()
	{
		AndroidAdMobController.Instance.LoadRewardedVideo();
	}
	public void ShowRewardedVideoAd()
	{
		AndroidAdMobController.Instance.ShowRewardedVideo();
	}

	// Use this for initialization
	public void StartUnityAds () {
			string gameId = null;
#if UNITY_ANDROID
			gameId = UnityAds_AndroidID;
#elif UNITY_IOS
			gameId = UnityAds_iOSID;
#endif

			if (string.IsNullOrEmpty(gameId))
			{
				Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
				return;
			}

			if (!Advertisement.isSupported)
			{
				Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
				return;
			}

			if (Advertisement.isInitialized)
			{
				Debug.Log("Unity Ads is already initialized.");
				return;
			}


			Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, UnityTestAds ? "enabled" : "disabled"));
			
			if (UnityTestAds)
			{
				Advertisement.Initialize(gameId, UnityTestAds);
			}
			else
			{
				Advertisement.Initialize(gameId);
			}
	}
	[Tooltip("Please enter the Unity ID according to your plateform ~AldeVia")]
	public string UnityAds_AndroidID = string.Empty;
	public string UnityAds_iOSID = string.Empty;
    public string UnityAds_zoneID = string.Empty;
	[Header("	***Unity Ads Settings***")]
	[Space(10)]
	public bool UnityTestAds = false;	
	
	public bool hasUnityAds_SkippableVideo()
	{
		return true;
	}
	public bool hasUnityAds_RewardedVideo()
	{
		return true;
	}
	public bool hasHeyzapAds_RewardedVideo()
	{
		return HZIncentivizedAd.IsAvailable();
	}
	public bool hasChartBoostAds_RewardedVideo()
	{
		return Chartboost.hasRewardedVideo(CBLocation.Default);
	}
	public void ShowUnity_SkipableVideo()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}
	private int _value;
	private string _reward;
	
	public void ShowUnityAds_RewardedVideo(string typeOfReward, int valueOfReward)
	{
		if (Advertisement.IsReady(UnityAds_zoneID))
		{
			_value = valueOfReward;
			_reward = typeOfReward;
			var options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show(UnityAds_zoneID, options);
		}
	}
	public void ShowUnityAds_RewardedVideo()
	{
		if (Advertisement.IsReady(UnityAds_zoneID))
		{
			_value = 0;
			_reward = null;
			var options = new ShowOptions();
			options.resultCallback = HandleShowResult;

			Advertisement.Show(UnityAds_zoneID, options);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("Video completed. User rewarded credits.");
			if(_reward == "DoubleReward")
			{
				GameUp score = FindObjectOfType<GameUp>();
				score.doubleReward("completed");
			}
			else
			{
				if(NeedPopup)
				{
					GameObject newPopup = Instantiate(PopUpObj);
					newPopup.name = "MyPopup";
					newPopup.transform.SetParent(CanvasObj.transform, false);
					string message = "You have completed the video, collect your reward of "+ _value + " "+ _reward;
					newPopup.GetComponent<PopUp>().setPopUp("Get your reward",message,"Collect","ok");
				}
				GameController score = FindObjectOfType<GameController>();
				score.UpdateCash(_value);
				string mylevel = "Level_"+ (PlayerPrefs.GetInt("RenretroPrimary_LevelComp")-1).ToString();
				Instance.UpdateAnalytics("Rewarded Video Ads", "Completed", mylevel, 1);
			}
				break;
			case ShowResult.Skipped:
				Debug.LogWarning("Video was skipped.");
			if(_reward == "DoubleReward")
			{
				GameUp score = FindObjectOfType<GameUp>();
				score.doubleReward("incomplete");
			}
			if(NeedPopup)
			{
				GameObject newPopup = Instantiate(PopUpObj);
				newPopup.name = "MyPopup";
				newPopup.transform.SetParent(CanvasObj.transform, false);
				newPopup.GetComponent<PopUp>().setPopUp("Video Skipped","You have skipped the video, try again (Unity) ","OK","ok");
			}
				break;
			case ShowResult.Failed:
				Debug.LogError("Video failed to show.");
			if(NeedPopup)
			{
				GameObject newPopup = Instantiate(PopUpObj);
				newPopup.name = "MyPopup";
				newPopup.transform.SetParent(CanvasObj.transform, false);
				newPopup.GetComponent<PopUp>().setPopUp("Video Failed","Check you internet connection (Unity)","OK","ok");
			}
				break;
		}
	}




	[Header("	***Heyzapp Ads Settings***")]
	[Space(10)]
	[TextArea]
	public string HeyzappID = string.Empty;

	public void StartHeyzApp()
	{
		if(HeyzappID != string.Empty)
		{
			HeyzapAds.Start(HeyzappID, HeyzapAds.FLAG_NO_OPTIONS);
			HeyzappFetch();
		}
	}
	public void HeyzappFetch()
	{
		HZInterstitialAd.Fetch();
		HZIncentivizedAd.Fetch();
	}
	public void ShowHeyzApp_SkipableVideo_Or_Interstitial()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else
		{
			HZInterstitialAd.Fetch();
		}
	}
	public void ShowHeyzApp_RewardsVideo(string typeOfReward, int valueOfReward)
	{
		if(HZIncentivizedAd.IsAvailable())
		{
			HZIncentivizedAd.AdDisplayListener listener = (string adState, string adTag) =>
			{
				if ( adState.Equals("incentivized_result_complete") )
				{
					if(typeOfReward.Equals("Cash") || typeOfReward.Equals("Gold") || typeOfReward.Equals("Coin"))
					{

					}		
				}
				
				if ( adState.Equals("incentivized_result_incomplete") )
				{
				}				
			};
			HZIncentivizedAd.SetDisplayListener( listener );
			HZIncentivizedAd.Show();
		}
		else
		{
			Debug.Log("Show unity Rewarded Video Instead of heyzap");
		}
		HZIncentivizedAd.Fetch();
	}

	public void ShowHeyzApp_RewardsVideo()
	{
		if(HZIncentivizedAd.IsAvailable())
		{
			HZIncentivizedAd.AdDisplayListener listener = (string adState, string adTag) =>
			{
				if ( adState.Equals("incentivized_result_complete") )
				{
					if(NeedPopup)
					{
						GameObject newPopup = Instantiate(PopUpObj);
						newPopup.name = "MyPopup";
						newPopup.transform.SetParent(CanvasObj.transform, false);
						newPopup.GetComponent<PopUp>().setPopUp("Get your reward","You have completed the video, collect your reward of (Heyzap)","Collect","ok");
					}
				}
				
				if ( adState.Equals("incentivized_result_incomplete") )
				{
					if(NeedPopup)
					{
						GameObject newPopup = Instantiate(PopUpObj);
						newPopup.name = "MyPopup";
						newPopup.transform.SetParent(CanvasObj.transform, false);
						newPopup.GetComponent<PopUp>().setPopUp("Video incompleted","Check you internet connection (heyzapp)","OK","ok");
					}
				}				
			};
			HZIncentivizedAd.SetDisplayListener( listener );
			HZIncentivizedAd.Show();
		}
		else
		{
			if(NeedPopup)
			{
				GameObject newPopup = Instantiate(PopUpObj);
				newPopup.name = "MyPopup";
				newPopup.transform.SetParent(CanvasObj.transform, false);
				newPopup.GetComponent<PopUp>().setPopUp("Video Unavailable","Check you internet connection (heyzapp)","OK","ok");
			}
			Debug.Log("Show unity Rewarded Video Instead of heyzap");
		}
		HZIncentivizedAd.Fetch();
	}
	public void SpecialAdsCalling()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(HZInterstitialAd.IsAvailable())
		{
			ShowHeyzApp_SkipableVideo_Or_Interstitial();
		}
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			ShowChartBoost_Interstitial();
		}
		else if(hasUnityAds_SkippableVideo())
		{
			ShowUnity_SkipableVideo();
		}
	}
	public void SpecialStaticAds()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(HZInterstitialAd.IsAvailable())
		{
			ShowHeyzApp_SkipableVideo_Or_Interstitial();
		}
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			ShowChartBoost_Interstitial();
		}
		else
		{
			ShowAdmobInterstetials();
			
		}
	}
	public void SpecialRewardedAds()
	{
		if(HZIncentivizedAd.IsAvailable())
		{
			ShowHeyzApp_RewardsVideo();
		}
		else if(Chartboost.hasRewardedVideo(CBLocation.Default))
		{
			ShowChartBoost_RewardedVideo();
		}
		else if(hasUnityAds_RewardedVideo())
		{
			ShowUnityAds_RewardedVideo();
		}
		else
		{
			GameObject newPopup = Instantiate(PopUpObj);
			newPopup.name = "MyPopup";
			newPopup.transform.SetParent(CanvasObj.transform, false);
			newPopup.GetComponent<PopUp>().setPopUp("Video Not Available","Please Check your Internet Connection","OK","ok");
		}
	}

	// Use this for Every Loading Screen
	public void EveryLoadingScreen()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else if(hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else
		{
			AdColonyConFig.instance.PlayAdColonyVideo();
		}
	}
	public void GamePausePanel()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else if(hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if(isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else
		{
			AdColonyConFig.instance.PlayAdColonyVideo();
		}
	}

	public void GameFailPanel()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if(isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else
		{
			AdColonyConFig.instance.PlayAdColonyVideo();
		}
	}
	public void GameCompletePanel()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if(isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else
		{
			AdColonyConFig.instance.PlayAdColonyVideo();
		}
	}
	public void MoreGameExitPanel()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else if(hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if(isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else
		{
			AdColonyConFig.instance.PlayAdColonyVideo();
		}
	}
	public void ExitGamePanel()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else if(hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else
		{
			AdColonyConFig.instance.PlayAdColonyVideo();
		}
	}
	public void ReplayButton()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else if(hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else
		{
			AdColonyConFig.instance.PlayAdColonyVideo();
		}
	}
	public void HomeButton()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else if(hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else
		{
			AdColonyConFig.instance.PlayAdColonyVideo();
		}
	}
	public void SettingsGamePanel()
	{
		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else if(hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else
		{
			AdColonyConFig.instance.PlayAdColonyVideo();
		}
	}
	[Space(10)]
	[Header("	***Google Analytics Settings***")]
	[Tooltip("Please enter the Google Analytics Tracking ID ~AldeVia")]
	public string AnalyticsID = string.Empty;
	
	
	
	public void StartGoogleAnalytics()
	{
		Manager.SetTrackingId(AnalyticsID);
		Manager.StartTracking();
	}
	public void UpdateAnalytics(string ScreenName)
	{
		Manager.Client.SendScreenHit(ScreenName);
	}
	public void UpdateAnalytics(string Cat, string Act, string Label, int value = 1)
	{
		Manager.Client.SendEventHit(Cat, Act, Label, value, false);
	}
	
	//Billing Section
	//////////***************Inapp Purchase*************** Start

	[Space(10)]
	[Header("	***In-App Purchases Settings***")]
	int inapp;
	[Space(10)]
	[Header("	***Local Notifications Settings***")]
	[Tooltip("Please create the notification that you want to be in your game.Also it has settings fo rewards after this notification ~AldeVia")]
	public NotificationManager[] notificationmanager;
		
		private void OnConnectFinished(UM_BillingConnectionResult result)
		{


			if(result.isSuccess)
			{
				if(NeedPopup)
				{
					GameObject newPopup = Instantiate(PopUpObj)as GameObject;
					newPopup.name = "MyPopup";
					newPopup.transform.SetParent(CanvasObj.transform, false);
					newPopup.GetComponent<PopUp>().setPopUp("Billing Initiated Success","Successful to purchased (inapp)","OK","ok");
				}
			}
			else
			{
				if(NeedPopup)
				{
					GameObject newPopup = Instantiate(PopUpObj)as GameObject;
					newPopup.name = "MyPopup";
					newPopup.transform.SetParent(CanvasObj.transform, false);
					newPopup.GetComponent<PopUp>().setPopUp("Billing Initiated Failed","Failed to purchased (inapp)","OK","ok");
				}
			}
		}


		void OnPurchaseFlowFinishedAction (UM_PurchaseResult result) {
			UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
			
			string mylevel = string.Empty;
			if(result.isSuccess) {
				if(NeedPopup)
				{
					string message = string.Empty;
					GameObject newPopup = Instantiate(PopUpObj)as GameObject;
					newPopup.name = "MyPopup";
					newPopup.transform.SetParent(CanvasObj.transform, false);
					GameController score = FindObjectOfType<GameController>();
					
					if(result.product.id == "cp_1")
					{
						message = "Congrats! you got Cash Pack of 1000";
						
						PlayerPrefs.SetInt("total_cash", PlayerPrefs.GetInt("total_cash")+ 1000);
						score.UpdateCash(0);
						mylevel = "Cash Pack 1 at Level_"+ (PlayerPrefs.GetInt("RenretroPrimary_LevelComp")-1).ToString();
					}
					else if(result.product.id == "cp_2")
					{
						message = "Congrats! you got Cash Pack of 5000";
						
						PlayerPrefs.SetInt("total_cash", PlayerPrefs.GetInt("total_cash")+ 5000);
						score.UpdateCash(0);
						mylevel = "Cash Pack 2 at Level_"+ (PlayerPrefs.GetInt("RenretroPrimary_LevelComp")-1).ToString();
					}
					else if(result.product.id == "cp_3")
					{
						message = "Congrats! you got Cash Pack of 20000";
						
						PlayerPrefs.SetInt("total_cash", PlayerPrefs.GetInt("total_cash")+ 20000);
						score.UpdateCash(0);
						mylevel = "Cash Pack 3 at Level_"+ (PlayerPrefs.GetInt("RenretroPrimary_LevelComp")-1).ToString();
					}
					else if(result.product.id == "gp_1")
					{
						message = "Congrats! you got Gold Pack of 50";
						
						PlayerPrefs.SetInt("total_gold", PlayerPrefs.GetInt("total_gold")+ 50);
						score.UpdateGold(0);
						mylevel = "Gold Pack 1 at Level_"+ (PlayerPrefs.GetInt("RenretroPrimary_LevelComp")-1).ToString();
					}
					else if(result.product.id == "gp_2")
					{
						message = "Congrats! you got Gold Pack of 150";
						
						PlayerPrefs.SetInt("total_gold", PlayerPrefs.GetInt("total_gold")+ 150);
						score.UpdateGold(0);
						mylevel = "Gold Pack 2 at Level_"+ (PlayerPrefs.GetInt("RenretroPrimary_LevelComp")-1).ToString();
					}
					else if(result.product.id == "gp_3")
					{
						message = "Congrats! you got Gold Pack of 500";
						
						PlayerPrefs.SetInt("total_gold", PlayerPrefs.GetInt("total_gold")+ 500);
						score.UpdateGold(0);
						mylevel = "Gold Pack 3 at Level_"+ (PlayerPrefs.GetInt("RenretroPrimary_LevelComp")-1).ToString();
					}
					else if(result.product.id == "remove_ads")
					{
						mylevel = " Remove Ads at Level_"+ (PlayerPrefs.GetInt("RenretroPrimary_LevelComp")-1).ToString();
						PlayerPrefs.SetString("RemoveAds", "true");
						message = "Congrats! you have remove all the ads you have to restart your game";
					}
					else if(result.product.id == "unlock_all")
					{
						mylevel = "Unlock All Items at Level_"+ (PlayerPrefs.GetInt("RenretroPrimary_LevelComp")-1).ToString();
						message = "Congrats! you have unlocked all purchaseable inventory items";
						ChristmasOffers myXmas = FindObjectOfType<ChristmasOffers>();
						myXmas.PurchasedOffer();
						PlayerPrefs.SetString("Christmas_All_Items", "Done");
					}
					else if(result.product.id == "unlock_levels")
					{
						mylevel = " Unlock All Levels at Level_"+ (PlayerPrefs.GetInt("RenretroPrimary_LevelComp")-1).ToString();
						message = "Congrats! you have unlocked the mission with all levels";
						ChristmasOffers myXmas = FindObjectOfType<ChristmasOffers>();
						myXmas.PurchasedOffer();
						PlayerPrefs.SetString("SpecialOfferPacks", "Done");
					}
					newPopup.GetComponent<PopUp>().setPopUp("Purchase success",message,"OK","ok");
					PlayerPrefs.SetString("RemoveAds", "true");
					Instance.UpdateAnalytics("Inapp Store", "Purchased", mylevel, 1);
				}
				
			}
			else {
				//if failed
			}
		}
	
		public void TestPurchase()
		{

			if(UM_InAppPurchaseManager.Client.IsConnected) {
				
				UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
				AndroidInAppPurchaseManager.Instance.Purchase("android.test.Purchased");
				
				
			} else {
				if(NeedPopup)
				{
					GameObject newPopup = Instantiate(PopUpObj)as GameObject;
					newPopup.name = "MyPopup";
					newPopup.transform.SetParent(CanvasObj.transform, false);
					string message = "Inapp manager not initiated (Inapp)";
					newPopup.GetComponent<PopUp>().setPopUp("Error",message,"OK","ok");
					
				}
				//no connection
			}
		}
		// Use this function for checking the purchases levels every time
		public void Purchase_NonConsumable(string InAppID)
		{
			if(UM_InAppPurchaseManager.Client.IsConnected) {
				
				
				if(UM_InAppPurchaseManager.Client.IsProductPurchased(InAppID))
				{
					if(NeedPopup)
					{
						GameObject newPopup = Instantiate(PopUpObj)as GameObject;
						newPopup.name = "MyPopup";
						newPopup.transform.SetParent(CanvasObj.transform, false);
						string message = "You have already purchased this product: "+InAppID +" (Inapp)";
						newPopup.GetComponent<PopUp>().setPopUp("Already purchased",message,"OK","ok");
						
					}
				}
				else
				{
					UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
					UM_InAppPurchaseManager.Client.Purchase(InAppID);
				}
				
				
				
			} else {
				if(NeedPopup)
				{
					GameObject newPopup = Instantiate(PopUpObj)as GameObject;
					newPopup.name = "MyPopup";
					newPopup.transform.SetParent(CanvasObj.transform, false);
					string message = "Inapp manager not initiated (Inapp)";
					newPopup.GetComponent<PopUp>().setPopUp("Error",message,"OK","ok");
					
				}
				//no connection
			}
		}
		public void Purchase_Consumable(string InAppID)
		{
			
			
			if(UM_InAppPurchaseManager.Client.IsConnected) {
				//OnPurchaseFinished This function will trigger whenever the player has finished the purchases and will give result
				UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
				//Billing system has been initialized successfully
				//Let's try to by some product
				UM_InAppPurchaseManager.Client.Purchase(InAppID);
				
			} else {
				//no connection
				if(NeedPopup)
				{
					GameObject newPopup = Instantiate(PopUpObj)as GameObject;
					newPopup.name = "MyPopup";
					newPopup.transform.SetParent(CanvasObj.transform, false);
					string message = "Inapp manager not initiated (Inapp)";
					newPopup.GetComponent<PopUp>().setPopUp("Error",message,"OK","ok");
					
				}
			}
		}
		
		public string getLocalizePrice(string ProductID)
		{
			string Price = string.Empty;
			Price = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(ProductID).LocalizedPrice;
			
			return Price;
		}

		//////////***************Inapp Purchase*************** End





	
		//Push Notifications Section

	// Use this for initialization
	public void LocalNotifications () {
		for(int i = 0; i < notificationmanager.Length; i++)
		{
			SA.Common.Pattern.Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification (Application.productName, notificationmanager[i].Description, notificationmanager[i].Seconds);
		}
	}

	void LoadLaunchNotification() {
		AndroidNotificationManager.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
		AndroidNotificationManager.Instance.LocadAppLaunchNotificationId ();
	}
	void OnNotificationIdLoaded(int notificationid) {
		if(NeedPopup && notificationid >= 1 && notificationid <= notificationmanager.Length)
		{
			GameObject newPopup = Instantiate(PopUpObj);
						newPopup.name = "MyPopup";
						newPopup.transform.SetParent(CanvasObj.transform, false);
			string message = "App was laucnhed with notification id: " + notificationid.ToString() +" has reward?: "
							+ notificationmanager[notificationid - 1].isRewarded.ToString() + " type of reward: "
							+ notificationmanager[notificationid - 1].TypeOfReward.ToString() + " has value: "
							+ notificationmanager[notificationid - 1].ValueRewards.ToString() + " (Local Notifications)";
			newPopup.GetComponent<PopUp>().setPopUp("Notification ",message,"OK","ok");
		}
	}

	//Sharing Section
	[Space(10)]
	[Header("	***Social Sharing Settings***")]
	public bool CanShare = true;
	[TextArea]
	public string Description;
	public Texture2D ShareTexture;
	public typeOfSharing ShareType;

		// Use this for Sharing Things
	public void Share () {
		if(CanShare)
		{
			if(ShareType == typeOfSharing.Facebook_Text)
			{
				UM_ShareUtility.FacebookShare(Description);
			}
			else if(ShareType == typeOfSharing.Facebook_ScreenShot)
			{
				StartCoroutine(PostFBScreenshot());
			}
			else if(ShareType == typeOfSharing.Facebook_Texture)
			{
				UM_ShareUtility.FacebookShare(Description, ShareTexture);
			}
			else if(ShareType == typeOfSharing.Native_Text)
			{
				UM_ShareUtility.ShareMedia(Application.productName,Description);
			}
		
			else if(ShareType == typeOfSharing.Native_ScreenShot)
			{
				StartCoroutine(PostScreenshot());
			}
			else if(ShareType == typeOfSharing.Twitter_text)
			{
				UM_ShareUtility.TwitterShare(Description);
			}
			else if(ShareType == typeOfSharing.Twitter_ScreenShot)
			{
				StartCoroutine(PostTwitterScreenshot());
			}
			else if(ShareType == typeOfSharing.WhatsApp)
			{
				UM_ShareUtility.WhatsappShare(Description, ShareTexture);
			}
		}
		
	}
	public void Share_Facebook_Text()
	{
		UM_ShareUtility.FacebookShare(Description);
	}
	public void Share_Facebook_ScreenShot()
	{
		StartCoroutine(PostFBScreenshot());
	}
	public void Share_Facebook_Texture()
	{
		UM_ShareUtility.FacebookShare(Description, ShareTexture);
	}
	public void Share_Native_Text()
	{
		UM_ShareUtility.ShareMedia(Application.productName,Description);
	}
	
	public void Share_Native_ScreenShot()
	{
		StartCoroutine(PostScreenshot());
	}
	public void Share_Twitter_text()
	{
		UM_ShareUtility.TwitterShare(Description);
	}
	public void Share_Twitter_ScreenShot()
	{
		StartCoroutine(PostTwitterScreenshot());
	}
	public void Share_WhatsApp_Texture()
	{
		UM_ShareUtility.WhatsappShare(Description, ShareTexture);
	}
	private IEnumerator PostScreenshot ()
	{
		yield return new WaitForEndOfFrame ();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		tex.Apply ();
		UM_ShareUtility.ShareMedia(Application.productName,Description, tex);
		Destroy (tex) ;
	}
	private IEnumerator PostTwitterScreenshot ()
	{
		yield return new WaitForEndOfFrame ();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		tex.Apply ();
		UM_ShareUtility.TwitterShare(Description, tex);
		Destroy (tex) ;
	}
	private IEnumerator PostFBScreenshot ()
	{
		yield return new WaitForEndOfFrame ();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		tex.Apply ();
		UM_ShareUtility.FacebookShare(Description, tex);
		Destroy (tex) ;
	}

	//ChartBoost Section

	[Space(10)]
	[Header("	***Chartboost***")]
	[Tooltip("Please Enter App ID & App Signature ~AldeVia")]
	public string AppID = string.Empty;
	public string AppSignature = string.Empty;

	void StartChartboost()
	{
		Chartboost.CreateWithAppId(AppID, AppSignature);
		//To automate the process of caching:
		//use this call somewhere before you plan to show an ad, use it just once
		Chartboost.setAutoCacheAds(true);
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.cacheRewardedVideo(CBLocation.Default);
		Chartboost.didCloseInterstitial += ClosedChartboostInterstitials;
	}
		
		private bool autocache = true;
		
		private bool showRewardedVideo = true;
void ClosedChartboostInterstitials(CBLocation location)
		{
			Chartboost.cacheInterstitial(CBLocation.Default);
		
		}
	private void didInitialize(bool status) 
	{
			
		AddLog(string.Format("didInitialize: {0}", status));
	}

		
	public void ShowChartBoost_Interstitial()
	{

		if(PlayerPrefs.GetString("RemoveAds").Equals("true"))
		{
			return;
		}
		Chartboost.showInterstitial(CBLocation.Default);
	}
	public void ShowChartBoost_RewardedVideo()
	{
		Chartboost.showRewardedVideo(CBLocation.Default);
	}
	public void ShowChartBoost_RewardedVideo(string typeOfReward, int valueOfReward)
	{
		_value = valueOfReward;
		_reward = typeOfReward;
		Chartboost.showRewardedVideo(CBLocation.Default);
	}
	public void ShowMoreGames()
	{
		Chartboost.showMoreApps(CBLocation.Default);
	}
	private void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
	{
		AddLog(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
	}
	
	private void didDismissRewardedVideo(CBLocation location) 
	{
		AddLog("didDismissRewardedVideo: " + location);
	}
	
	private void didCloseRewardedVideo(CBLocation location) 
	{
		AddLog("didCloseRewardedVideo: " + location); 
	}
	
	private void didClickRewardedVideo(CBLocation location) 
	{
		AddLog("didClickRewardedVideo: " + location) ;	
	}
	
	private void didCacheRewardedVideo(CBLocation location) 
	{
		AddLog("didCacheRewardedVideo: " + location);
	}
	
	private bool shouldDisplayRewardedVideo(CBLocation location)
	{
		AddLog("shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo);
		return showRewardedVideo;
	}
	
	void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		Chartboost.cacheRewardedVideo(CBLocation.Default);
		AddLog(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
	}
	
	
	private void didDisplayRewardedVideo(CBLocation location)
	{
		AddLog("didDisplayRewardedVideo: " + location);
	}
	
	
	private List<string> delegateHistory = new List<string>();
	
	
	private void AddLog(string text)
	{
		Debug.Log(text);
		delegateHistory.Insert(0, text + "\n");
		
		int totalSize = delegateHistory.Count;
		if (totalSize > 20) 
		{
			delegateHistory.RemoveRange(20, totalSize-20);
		}
	}
//// ChartBoost Section End

[Space(10)]
[Header("	***Google Play Services***")]
[Tooltip("Is this game has serviice then check it ~AldeVia")]
public bool hasServices = false;
bool ageGate;




/// <summary>
/// OTHER STUFF
/// </summary>
[System.Serializable]
public class myPlatform
{
	public typeOfPlatform PlatformType;
	public enum typeOfPlatform
	{
		Google,
		Windows,
		IOS
	}
	[HideInInspector]
	public string Name = "Google Mobile Ads";

	[Space(10)]
	[Tooltip("Please enter the Banner ads ID ~AldeVia")]
	public string AdmobBannerID = string.Empty;
	[Space(10)]
	[Tooltip("Please enter the Admob interstitial ads ID ~AldeVia")]
	public string AdmobInterstetialID = string.Empty;
	[Space(10)]
	[Tooltip("Please enter the Admob rewarded video ads ID ~AldeVia")]
	public string AdmobRewardedVideoID = string.Empty;
	public string getBannerID()
	{
		return AdmobBannerID;
	}
	public string getInterstitialID()
	{
		return AdmobInterstetialID;
	}
	public string getRewardedID()
	{
		return AdmobRewardedVideoID;
	}
}

[System.Serializable]
public class InAppsManager
{
	public Consumable[] Consumable;
	public NonConsumable[] NonConsumable;
}

[System.Serializable]
public class Consumable
{
	public string BundleID;
	public int Cash;
	public int Coins;
}
[System.Serializable]
public class NonConsumable
{
	public string BundleID;
	public string PlayerPrefs;
}


[System.Serializable]
public class NotificationManager
{
	public string Description;
	public int Seconds;
	public bool isRewarded;
	public rType TypeOfReward;
	public enum rType {Cash, Gold, Coins}
	public int ValueRewards;
}
}
