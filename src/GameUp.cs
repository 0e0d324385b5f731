/*
 * Shows the end-of-level panel from results stored in PlayerPrefs and pays them out. Start reads
 * GameStatus to pick the win or loss layout and reports it to IntegrationManager. On a win it also
 * starts the XP bar animation that Update runs until Collect appears. A rewarded video can raise
 * counter, which doubleReward displays and collectReward pays. collectReward or Continue then
 * hands the amounts to GameController and calls reset, which deletes the stored results and
 * destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;
using UnityEngine.Advertisements;

public class GameUp : MonoBehaviour {

	public GameController GameC;
	public Text LevelRewardCash,LevelRewardGold,BonusRewardCash,XPReward,XPNeededTxt, LvLTxt, ScoreTxt;
	public int cashreward,goldreward,bonus,xp,score;
	string series;
	public Image xpBar;
	public GameObject CollectButtton;
	public ParticleSystem LvLParticles;
	/// <summary>
	/// Reward multiplier that starts at 1 and rises by one for each completed video, so two videos
	/// triple the payout.
	/// </summary>
	int counter = 1;
	public static int AdsCounter = 0;

	/// <summary>
	/// xpBoost is the value drawn on the bar; it counts up from 0 toward targetXp, the XP earned
	/// this level.
	/// </summary>
	public int xpBoost,targetXp;
	bool isBoost;
	public GameObject messageBox;

	void OnEnable(){

		if (LvLParticles != null) {
			LvLParticles.Stop (true);
		}
	}

	void Start () {

		if (!PlayerPrefs.HasKey ("Review")) {
			PlayerPrefs.SetString("Review","NotDone");
		}

		if (!PlayerPrefs.HasKey ("ReviewCount")) {
			PlayerPrefs.SetInt("ReviewCount",0);
		}
			
		if (!PlayerPrefs.HasKey ("SpecialOfferAds")) {
			PlayerPrefs.SetInt("SpecialOfferAds",0);
		}
		GameC = FindObjectOfType<GameController> ();

		// Only the two statuses shown are handled; any other value leaves the texts as set in the
		// scene and the Collect button untouched.
		if (PlayerPrefs.GetString ("GameStatus").Equals ("GameUp")) {
			LevelRewardCash.text = PlayerPrefs.GetInt ("CashReward").ToString ();
			LevelRewardGold.text = PlayerPrefs.GetInt ("GoldReward").ToString ();
			BonusRewardCash.text = PlayerPrefs.GetInt ("LevelBonus").ToString ();
			ScoreTxt.text = PlayerPrefs.GetInt ("PlayerGameScore").ToString ();
			GameC.UpdateXP (PlayerPrefs.GetInt("XpReward"));
			isBoost=true;
			targetXp = PlayerPrefs.GetInt("XpReward");
			XPNeededTxt.text = PlayerPrefs.GetInt ("XpReward").ToString () + "/" + GameC.nextTargetXp.ToString ();
			CollectButtton.SetActive (false);
			// The analytics name uses the completed-level count minus one, so a stored 5 gives
			// Level_4.
			string Level = "Level_" +  (PlayerPrefs.GetInt ("GlasgowPrimary_LevelComp") - 1).ToString ();
			IntegrationManager.Instance.UpdateAnalytics("Level Status","Completed",Level,1);
			IntegrationManager.Instance.GameCompletePanel();

		} else if (PlayerPrefs.GetString ("GameStatus").Equals ("GameOver")) {
			BonusRewardCash.text = PlayerPrefs.GetInt ("LevelBonus").ToString ();
			ScoreTxt.text = PlayerPrefs.GetInt ("PlayerGameScore").ToString ();
			CollectButtton.SetActive (true);
			string Level = "Level_" + (PlayerPrefs.GetInt ("GlasgowPrimary_LevelComp") - 1).ToString ();
			IntegrationManager.Instance.UpdateAnalytics("Level Status","Failed",Level,1);
			IntegrationManager.Instance.GameFailPanel();
		}
		// Counted on every panel start, win or loss; reset shows the review prompt once the count
		// passes 2.
		PlayerPrefs.SetInt("ReviewCount", PlayerPrefs.GetInt("ReviewCount") + 1 );

	}

	void Update () {
		if (isBoost) {
		
			// timer is never zeroed, so after the first 0.5 s xpBoost rises by one every frame.
			timer += Time.deltaTime;
			if (timer >= 0.5f) {
				xpBoost ++;
				// 1F forces float division, so 30 XP of a 120 target fills 0.25.
				xpBar.fillAmount = xpBoost * 1F / GameC.nextTargetXp;
				XPReward.text = "LvL " +	 GameC.currentLvl.ToString ();
				XPNeededTxt.text = xpBoost.ToString () + "/" + GameC.nextTargetXp.ToString () ;
				// Reaching the level target stops the animation, plays the particles and shows
				// Collect, even when targetXp is higher.
				if (xpBoost >= GameC.nextTargetXp) {
					xpBar.fillAmount = 1;
					isBoost = false;
					LvLParticles.Play ();
					CollectButtton.SetActive (true);
					XPReward.text = "LvL " + GameC.currentLvl.ToString ();
				}
				if (xpBoost >=targetXp) {
					xpBoost = targetXp;
					isBoost = false;
					CollectButtton.SetActive (true);
				}
			}
		}
	}
	void reset(){
		// Sent while the reward keys are still stored, before the deletions below.
		updateAchAndTasks ();
		PlayerPrefs.DeleteKey ("CashReward");
		PlayerPrefs.DeleteKey ("GoldReward");
		PlayerPrefs.DeleteKey ("LevelBonus");
		PlayerPrefs.DeleteKey ("GameStatus");
		PlayerPrefs.DeleteKey ("XpReward");
		PlayerPrefs.DeleteKey ("PlayerGameScore");

		if (PlayerPrefs.GetString ("Review") == "NotDone") {
			// The third start without a review opens the prompt, and then the count restarts at 0.
			if (PlayerPrefs.GetInt ("ReviewCount") > 2) {

				GameObject Pop = Instantiate (GameC.popup);
				Pop.GetComponent<PopUp> ().setPopUp ("Do you like the game?", "Please take a minute out of your time to Review our game on the Google Playstore!", "REVIEW" , "review");
				Pop.gameObject.transform.SetParent (GameC.gameObject.transform, false);
				PlayerPrefs.SetInt ("ReviewCount", 0);
			}
		}
		// Destruction takes effect at the end of the frame, so collectReward still runs its
		// remaining steps after this call.
		Destroy (this.gameObject);
	
	}
	float timer=0;
	/// <summary>
	/// counter multiplies cash, bonus, gold and score; after one successful video, 100 cash plus
	/// 20 bonus pays 240.
	/// </summary>
	public void collectReward(){
		// All three payouts read keys that reset deletes, so they must run before it.
		GameC.UpdateCash ((PlayerPrefs.GetInt ("CashReward") + PlayerPrefs.GetInt ("LevelBonus")) * counter);
		GameC.UpdateGold (PlayerPrefs.GetInt ("GoldReward") * counter);
		GameC.UpdateScore (PlayerPrefs.GetInt ("PlayerGameScore") * counter);
		reset ();	

		if (PlayerPrefs.GetString ("ZalrotroTutorial") == "NotDone") {
			TutorialManager TM = FindObjectOfType<TutorialManager>();
			if (TM) {
				TM.CheckStatus();
			}
		}
		// Every second collect opens the offer: the count goes 1, then 2, which triggers the offer
		// and resets the count to 0.
		PlayerPrefs.SetInt("SpecialOfferAds", (PlayerPrefs.GetInt("SpecialOfferAds") + 1));
		if(PlayerPrefs.GetInt("SpecialOfferAds") >= 2)
		{
			PlayerPrefs.SetInt("SpecialOfferAds",0);
			GameC.OpenChristmasOffer();
		}
	}

	public void doubleReward(string msg){
		messageBox.SetActive (true);
		// msg is the ad outcome; a value that matches none of the cases still shows the box, with
		// its previous text.
		if (msg.Equals ("failed")) {
			messageBox.GetComponent<MessageBoxZalrotro> ().UpdateMessage ("failed! reward can't be doubled.");
		} else if (msg.Equals ("completed")) {
			
			messageBox.GetComponent<MessageBoxZalrotro> ().UpdateMessage ("congrats! reward has been doubled.");
			counter++;
			LevelRewardCash.text = (PlayerPrefs.GetInt ("CashReward")*counter).ToString ();
			LevelRewardGold.text = (PlayerPrefs.GetInt ("GoldReward") * counter).ToString ();
			BonusRewardCash.text = (PlayerPrefs.GetInt ("LevelBonus") * counter).ToString ();
			ScoreTxt.text = (PlayerPrefs.GetInt ("PlayerGameScore")*counter).ToString ();
		} else if (msg.Equals ("incomplete")) {
			messageBox.GetComponent<MessageBoxZalrotro> ().UpdateMessage ("Interupted! reward can't be doubled");
		}
	}

	public void doublerewardBtn(){
		// Without a loaded rewarded video the button does nothing.
		if (IntegrationManager.Instance.hasUnityAds_RewardedVideo () ) {
			IntegrationManager.Instance.ShowUnityAds_RewardedVideo ("DoubleReward",100);
		}
	}
		
	public void Continue(){
		// Loss-path payout of bonus and score only, without the video multiplier.
		GameC.UpdateCash (PlayerPrefs.GetInt ("LevelBonus"));
		GameC.UpdateScore (PlayerPrefs.GetInt ("PlayerGameScore"));
		reset ();
	}

	void updateAchAndTasks(){
		GameC.gameObject.BroadcastMessage ("UpdateRecords");
		 
	}
}
