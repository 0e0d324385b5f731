/*
 * Drives the main menu canvas. It seeds missing PlayerPrefs defaults, loads the XP threshold for
 * the stored level from a Resources XML file, and keeps the header texts and bars for cash, gold,
 * XP, energy, level and score in step with PlayerPrefs through setHeaderUI. Menus and task panels
 * are switched by name through their CanvasGroups, and Back maps the visible menu to its parent.
 * UpdateCash and UpdateGold stage gains, which Update counts up frame by frame before storing them
 * in PlayerPrefs. The other public methods open popups for offers, purchases and warnings, or hand
 * ads and analytics to IntegrationManager.
 */
using System;
using System.Xml;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{
	
	//****************** Level Status *******************//
	public string CurrentMenuName = string.Empty;

	public Text callback;
	public GameObject popup;
	public GameObject FreeCash;
	public GameObject ChristmasOffer;

	[Header("\tUI Level & XP ")]
	[Space(10)]
	public Text lvlTxt;
	public int currentLvl;

	public Text xpText;
	/// <summary>
	/// currentXp and nextTargetXp copy curr_xp and xpNeeded each time setHeaderUI handles "xp", so
	/// values written to them directly are replaced on the next refresh.
	/// </summary>
	public int currentXp;
	public int nextTargetXp;
	public Image xpBar;

	[Header("\tUI Energy ")]
	[Space(10)]
	public int currentEnergy;
	public int TotalEnergy;
	public Image energyBar;

	[Header("\tUI Assets ")]
	[Space(10)]
	public Text goldTxt;
	public Text cashTxt;
	public Text scoreTxt;

	[Header("\tUI Menues ")]
	[Space(10)]
	public GameObject GameUp;
	public GameObject GameOver;
	public GameObject[] Tasks;
	public GameObject[] Menues;
    
	/// <summary>
	/// readingXmlData fills these from the xp_need and player_level tags of the entry for the
	/// stored level, and xpNeeded becomes the XP target shown in the header.
	/// </summary>
	public int xpNeeded;
	public int levelNo;

	bool isCounter;

	private int christmasRandNum=0;

	void Start ()
	{
		GameConstants gc = new GameConstants ();

		// Set Default for First Time Preferences
		setDefaultGamePrefs ();

		// Order matters here: the defaults must exist before this lookup reads curr_lvl, and
		// xpNeeded must be loaded before the "xp" header refresh below divides by it.
		TextAsset targetFile = Resources.Load ("CustomData/PlayerLevels") as TextAsset;
		readingXmlData (targetFile.text);

		// Open Default Task 
		OpenTask (string.Empty);

		// Open Default Menu
		OpenMenu ("MainMenu");

		// First Time Update Header Information Firstly
		setHeaderUI ("cash", 0);
		// A value of 0 adds nothing, so each of these calls only redraws one header element from
		// PlayerPrefs.
		setHeaderUI ("gold", 0);
		setHeaderUI ("xp", 0);
		setHeaderUI ("energy", 0);
		setHeaderUI ("lvl", 0);
		setHeaderUI ("score", 0);

		// A stored GameStatus of GameUp or GameOver reopens mission selection and puts the
		// matching result panel on this canvas. Any other value, including a missing key, keeps
		// the main menu.
		if (PlayerPrefs.GetString ("GameStatus").Equals ("GameUp")) {
			OpenMenu ("MissionSelection");
			GameObject msg = Instantiate (GameUp);
			msg.name = "GameUp Menu";
			msg.transform.SetParent (gameObject.transform, false);
		} else if (PlayerPrefs.GetString ("GameStatus").Equals ("GameOver")) {
			// Lose		
			OpenMenu ("MissionSelection");
			GameObject obj = Instantiate (GameOver);
			obj.name = "GameUp Menu";
			obj.transform.SetParent (gameObject.transform, false);
		}
			
		// Restores normal game speed and the matching physics step (0.02 s at scale 1). vSync is
		// turned off so the frame rate is not tied to the display refresh.
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		QualitySettings.vSyncCount = 0;

		IntegrationManager.Instance.SetCanvas (gameObject);

	}

	/// <summary>
	/// This runs before Start, so both particle effects stay stopped until UpdateCash or UpdateGold
	/// plays them.
	/// </summary>
	void OnEnable ()
	{
		CashEffect.Stop ();
		GoldEffect.Stop ();
	}

	void Update ()
	{
		// Escape acts as Back only when no PopUp or Loading object exists, so an open dialog or
		// loading screen is not skipped past.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!FindObjectOfType<PopUp> () && !FindObjectOfType<Loading> ()) {
				Back ();
			}
		}

		// Update Cash Values
		if (isCashUpdated == true) {

			timerCash += Time.deltaTime;

			// With a 0.0001 s threshold the shown cash advances by 10 on nearly every frame, drawn
			// in cyan while counting.
			if (timerCash >= 0.0001f) {
				timerCash = 0;
				cashCurrent += 10;
				cashTxt.color = Color.cyan;
				cashTxt.text = cashCurrent.ToString ();
			}
			// Once the shown count reaches the target, the whole staged amount is stored in one
			// setHeaderUI call, which also replaces the shown number with the stored total.
			// Example: with a total of 50, UpdateCash(25) stages a target of 75; the counter shows
			// 60, 70 and 80, then the commit stores 75 and displays 75.
			if (cashCurrent >= cashTarget) {
				isCashUpdated = false;
				setHeaderUI ("cash", cashValue);
				cashTxt.color = Color.white;
				cashTarget = 0;
				cashValue = 0;
				CashEffect.Stop ();
			}
		}

		if (isGoldUpdated == true) {
			
			timerGold += Time.deltaTime;

			// Gold counts one unit per 0.1 s, so a gain of 3 takes about 0.3 s to animate before
			// it is stored below.
			if (timerGold >= 0.1f) {
				timerGold = 0;
				goldCurrent++;
				goldTxt.color = Color.cyan;
				goldTxt.text = goldCurrent.ToString ();
			}
			if (goldCurrent >= goldTarget) {
				isGoldUpdated = false;
				setHeaderUI ("gold", goldValue);
				goldTxt.color = Color.white;
				goldTarget = 0;
				goldValue = 0;
				GoldEffect.Stop ();
			}
		}
	}
	/// <summary>
	/// Looks under the last child of the document's last node for an element named xp_ plus the
	/// stored level (xp_3 for level 3), then reads its xp_need and player_level values. If no
	/// element matches, both fields keep their previous values. A non-numeric value makes
	/// Int32.Parse throw.
	/// </summary>
	void readingXmlData (string file)
	{
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (file);

		XmlNode Levels_Data = doc.LastChild.LastChild;
		int count = Levels_Data.ChildNodes.Count;

		for (int i = 0; i < count; i++) {

			XmlNode level_values = Levels_Data.ChildNodes.Item (i);
		
			if (level_values.Name.Equals ("xp_" + PlayerPrefs.GetInt ("curr_lvl").ToString ())) {
				for (int j = 0; j < level_values.ChildNodes.Count; j++) {

					XmlNode levelVar = level_values.ChildNodes.Item (j);

					if (levelVar.Name == "xp_need") {
						xpNeeded = Int32.Parse (levelVar.InnerText);
					} else if (levelVar.Name == "player_level") {
						levelNo = Int32.Parse (levelVar.InnerText);
					}
				}
			}
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so it yields 0 to 10. Values 5 to 10 (6 of
	/// 11) show the level unlock pack and 0 to 4 show the weapon pack. Once SpecialOfferPacks is
	/// "Done", neither pack is shown and a no-offers popup appears instead.
	/// </summary>
	public void OpenChristmasOffer(){
		christmasRandNum = UnityEngine.Random.Range(0,11);

		if(christmasRandNum>4 && (PlayerPrefs.GetString("SpecialOfferPacks") != "Done")){
			GameObject offer = Instantiate(ChristmasOffer);
			offer.GetComponent<ChristmasOffers>().setSpecialOffer("Special Offer Pack","Now you can unlock all the levels at once", "Unlock_Levels");
			offer.transform.SetParent(this.transform, false);
		}
		else if(PlayerPrefs.GetString("SpecialOfferPacks") != "Done"){
			GameObject offer = Instantiate(ChristmasOffer);
			offer.GetComponent<ChristmasOffers>().setSpecialOffer("Special Gift Offer Pack","Now you can unlock all the Weapons at once", "Unlock_Items");
			offer.transform.SetParent(this.transform, false);
		}
		else {
			GameObject offer = Instantiate(popup);
			offer.GetComponent<PopUp>().setPopUp("Sorry", "No Offers available yet", "Ok", "ok");
			offer.name = "NoOffers";
			offer.transform.SetParent(gameObject.transform, false);
		}
	}
	
	/// <summary>
	/// Drops the last five characters, then the last path segment, and appends /Documents. For
	/// example, root/Game.app/Data becomes root/Game.app, then root, then root/Documents.
	/// </summary>
	string GetiPhoneDocumentsPath ()
	{
		// Your game has read+write access to /var/mobile/Applications/XXXXXXXXXXXXXXX/Documents 
		// Application.dataPath returns      
		// /var/mobile/Applications/XXXXXXXXXXXXXXXXXX/myappname.app/Data
		// Strip "/Data" from path 
		string path = Application.dataPath.Substring (0, Application.dataPath.Length - 5);

		// Strip application name
		path = path.Substring (0, path.LastIndexOf ('/'));
		return path + "/Documents";
	}

	/// <summary>
	/// Each call instantiates a new FreeCash panel on this canvas.
	/// </summary>
	public void freeCashButton ()
	{
		GameObject cash = Instantiate (FreeCash);

		cash.GetComponent<RectTransform> ().SetParent (this.transform, false);
		cash.name = "FreeCash";
	}
	
        /// <summary>
        /// Writes each key only when it is absent, so existing values are left untouched. Start
        /// calls this before anything reads these keys.
        /// </summary>
        void setDefaultGamePrefs ()
	{
		if (!PlayerPrefs.HasKey ("total_gold")) {
			PlayerPrefs.SetInt ("total_gold", 15);
		}

		// 50 Cash
		if (!PlayerPrefs.HasKey ("total_cash")) {
			PlayerPrefs.SetInt ("total_cash", 50);
		}

		// 10 Energy
		if (!PlayerPrefs.HasKey ("total_energy")) {
			PlayerPrefs.SetInt ("total_energy", 10);
		}
		if (!PlayerPrefs.HasKey ("curr_energy")) {
			PlayerPrefs.SetInt ("curr_energy", 10);
		}
		if (!PlayerPrefs.HasKey ("curr_xp")) {
			PlayerPrefs.SetInt ("curr_xp", 0);
		}
		if (!PlayerPrefs.HasKey ("curr_lvl")) {
			PlayerPrefs.SetInt ("curr_lvl", 1);
		}
		if (!PlayerPrefs.HasKey ("SpecialOfferPacks")) {
			PlayerPrefs.SetString ("SpecialOfferPacks", "NotDone");
		}
		if (!PlayerPrefs.HasKey ("Christmas_All_Items")) {
			PlayerPrefs.SetString ("Christmas_All_Items", "NotDone");
		}
	}

	/// <summary>
	/// value is a delta added to the stored PlayerPrefs entry for type, after which the matching
	/// text or bar is redrawn, so 0 just refreshes. Energy is the exception: its value is
	/// subtracted. An unknown type does nothing.
	/// </summary>
	void setHeaderUI (string type, int value)
	{
		if (type == "lvl") {
			PlayerPrefs.SetInt ("curr_lvl", PlayerPrefs.GetInt ("curr_lvl") + value);
			currentLvl = PlayerPrefs.GetInt ("curr_lvl");
			lvlTxt.text = currentLvl.ToString();
		}

		if (type == "xp") {
			PlayerPrefs.SetInt ("curr_xp", PlayerPrefs.GetInt ("curr_xp") + value);
			currentXp = PlayerPrefs.GetInt ("curr_xp");

			nextTargetXp = xpNeeded;

			xpText.text = currentXp.ToString () + "/" + nextTargetXp.ToString ();
			// Example: 45 XP of a 100 target fills 0.45 of the bar.
			xpBar.fillAmount = currentXp * 1.0f / nextTargetXp;

			// Example: with a target of 100, a stored 90 and a gain of 30, the total is 120. The
			// 20 carries over, the level rises by one and the next level's target is loaded. The
			// recursive call checks the carry against the old target again, so a large gain can
			// raise several levels at once.
			if (currentXp >= nextTargetXp) {
				int loadXp = currentXp - nextTargetXp;
				PlayerPrefs.SetInt ("curr_xp", loadXp);
				currentXp = PlayerPrefs.GetInt ("curr_xp");

				setHeaderUI ("xp", 0);
				setHeaderUI ("lvl", 1);

				// The level was just raised, so this lookup finds the xp_ entry of the new level.
				TextAsset targetFile = Resources.Load ("CustomData/PlayerLevels") as TextAsset;
				readingXmlData (targetFile.text);

				nextTargetXp = xpNeeded;

				xpText.text = currentXp.ToString () + "/" + nextTargetXp.ToString ();
				xpBar.fillAmount = currentXp * 1.0f / nextTargetXp;
			}
		}

		if (type == "gold") {
			PlayerPrefs.SetInt ("total_gold", PlayerPrefs.GetInt ("total_gold") + value);
			goldTxt.text = PlayerPrefs.GetInt ("total_gold").ToString ();
		}

		if (type == "cash") {
			PlayerPrefs.SetInt ("total_cash", PlayerPrefs.GetInt ("total_cash") + value);
			cashTxt.text = PlayerPrefs.GetInt ("total_cash").ToString ();
		}

		if (type == "energy") {
			// Energy is spent here, not earned: a value of 3 lowers curr_energy by 3.
			PlayerPrefs.SetInt ("curr_energy", PlayerPrefs.GetInt ("curr_energy") - value);
			currentEnergy = PlayerPrefs.GetInt ("curr_energy");
			TotalEnergy = PlayerPrefs.GetInt ("total_energy");

			// Going below zero refills to 10 instead. For example, 2 energy minus 3 gives -1,
			// which is stored as 10 and redrawn.
			if (currentEnergy < 0) {
				PlayerPrefs.SetInt ("curr_energy", 10);
				currentEnergy = PlayerPrefs.GetInt ("curr_energy");
				setHeaderUI ("energy", 0);
			}

			// Example: 7 of 10 energy fills 0.7 of the bar.
			energyBar.fillAmount = currentEnergy * 1.0f / TotalEnergy;

		}

		if (type == "score") {
			
			// player_score gets no default, so it starts from the 0 that PlayerPrefs returns for a
			// missing key.
			PlayerPrefs.SetInt ("player_score", PlayerPrefs.GetInt ("player_score") + value);
			scoreTxt.text = PlayerPrefs.GetInt ("player_score").ToString ();

		}

	}

	/// <summary>
	/// Shows the task whose GameObject name equals name and hides every other one through
	/// CanvasGroup alpha, interactability and raycast blocking. A name that matches nothing hides
	/// them all.
	/// </summary>
	public void OpenTask (string name)
	{
		// Open Task Windows Here
		foreach (GameObject task in Tasks) {

			if (task.name == name) {
				CanvasGroup cg = task.GetComponent<CanvasGroup> ();

				cg.alpha = 1;
				cg.interactable = true;
				cg.blocksRaycasts = true;

			} else {
				CanvasGroup cga = task.GetComponent<CanvasGroup> ();

				cga.alpha = 0;
				cga.interactable = false;
				cga.blocksRaycasts = false;
			}
		}
	}
	/// <summary>
	/// Tries providers in a fixed order: a cached Chartboost interstitial first, then a Unity
	/// skippable video, and AdMob only when neither is ready.
	/// </summary>
	public void ShowingAds(){
		if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default)) {			
			IntegrationManager.Instance.ShowChartBoost_Interstitial();
		}
		else if (IntegrationManager.Instance.hasUnityAds_SkippableVideo()) {

			IntegrationManager.Instance.ShowUnity_SkipableVideo();

		}else {
			IntegrationManager.Instance.ShowAdmobInterstetials ();
		}

	}

	public void Show_Chartboost(){
		IntegrationManager.Instance.ShowChartBoost_Interstitial();
	}
	
	public void OpenMenu (string name)
	{

		// Until the stored completion count for the current GPSeason and GPSeries pair reaches 3,
		// PlayerStore and InventorySelection are refused with a popup and the menu does not
		// change. A missing key reads as 0, so both stay locked.
		if (PlayerPrefs.GetInt (PlayerPrefs.GetString ("GPSeason") +
		    PlayerPrefs.GetString ("GPSeries") + "_LevelComp") < 3) {
			if (name.Equals ("PlayerStore")) {
				GameObject accessPop = Instantiate (popup);
				accessPop.GetComponent<PopUp> ().setPopUp ("Access Denied", "you will be able to purchase availbe inventory after 1st level completion", "Ok", "ok");
				accessPop.name = "PlayerStoreAccess";
				accessPop.transform.SetParent (gameObject.transform, false);
				return;
			} else if (name.Equals ("InventorySelection")) {
				GameObject accessPop = Instantiate (popup);
				accessPop.GetComponent<PopUp> ().setPopUp ("Access Denied", "you will be able to use your availbe inventory after 1st level completion", "Ok", "ok");
				accessPop.name = "PlayerStoreAccess";
				accessPop.transform.SetParent (gameObject.transform, false);
				return;
			}
		}
		
		// Settings also notifies IntegrationManager, then is switched to like any other menu.
		if (name.Equals ("Settings")) {

            IntegrationManager.Instance.SettingsGamePanel();

		}
		// Open Menu Here
		foreach (GameObject menu in Menues) {
			if (menu.name == name) {

				IntegrationManager.Instance.UpdateAnalytics(name);
				
				CanvasGroup cg = menu.GetComponent<CanvasGroup> ();

				cg.alpha = 1;
				cg.interactable = true;
				cg.blocksRaycasts = true;

			} else {
				CanvasGroup cga = menu.GetComponent<CanvasGroup> ();

				cga.alpha = 0;
				cga.interactable = false;
				cga.blocksRaycasts = false;
			}
		}
	}

	/// <summary>
	/// Acts on the first menu with full alpha, in array order. From MainMenu it offers an exit
	/// popup unless one named Exit or a Loading screen already exists, and it always calls
	/// ExitGamePanel. The listed submenus return to MainMenu. A visible menu not listed is passed
	/// over and the search continues.
	/// </summary>
	public void Back ()
	{
		foreach (GameObject menu in Menues) {
			if (menu.GetComponent<CanvasGroup> ().alpha == 1) {
				if (menu.name == "MainMenu") {
					if (!GameObject.Find ("Exit") && !FindObjectOfType<Loading> ()) {
						GameObject msg = Instantiate (popup);
						msg.name = "Exit";
						msg.GetComponent<RectTransform> ().SetParent (this.transform, false);
						msg.GetComponent<PopUp> ().setPopUp ("Exit", "Do you want to exit?", "Yes", "quit");
					}

                IntegrationManager.Instance.ExitGamePanel();
					break;

				}

				if (menu.name == "MissionSelection") {

					OpenMenu ("MainMenu");
					break;
				}

				if (menu.name == "Tasks") {

					OpenMenu ("MainMenu");
					break;
				}
				if (menu.name == "GunStore") {

					OpenMenu ("MainMenu");
					break;
				}

				if (menu.name == "PlayerStore") {

					OpenMenu ("MainMenu");
					break;
				}

				if (menu.name == "InventorySelection") {

					OpenMenu ("MainMenu");
					break;
				}

				if (menu.name == "MoreGames") {

					OpenMenu ("MainMenu");
					break;
				}

				if (menu.name == "GameStore") {

					OpenMenu ("MainMenu");
					break;
				}
				if (menu.name == "Settings") {

					OpenMenu ("MainMenu");
					break;
				}
			}
		}
	}

	//------------------------------ Cash ----------------------------------------//

	float timerCash;

	float timerGold;

	public UnityEngine.ParticleSystem CashEffect;

	public UnityEngine.ParticleSystem GoldEffect;

	CanvasGroup currentAlphaObj;
	CanvasGroup preAlphaObj;

	float nextTargetAlpha;
	float preTargetAlpha;

	public void UpdateCash (int inc)
	{
		isCounter = true;
		cashCurrent = PlayerPrefs.GetInt ("total_cash");
		cashTarget = PlayerPrefs.GetInt ("total_cash") + cashValue + inc;

		isCashUpdated = true;
		cashValue += inc;

		CashEffect.Play ();
	}

	public void UpdateGold (int inc)
	{
		isCounter = true;
		goldCurrent = PlayerPrefs.GetInt ("total_gold");
		goldTarget = PlayerPrefs.GetInt ("total_gold") + goldValue + inc;
		goldValue += inc;
		isGoldUpdated = true;
		GoldEffect.Play ();
	}

	//------------------------------ Energy ----------------------------------------//

	public void UpdateEnergy (int inc)
	{
		// Spends energy, since setHeaderUI subtracts inc for this type.
		setHeaderUI ("energy", inc);
	}

	public void PurchaseEnergy ()
	{
		// Only shows dialogs. Below 10 energy with at least 100 cash, it shows a confirmation
		// whose action tag is energyPurchase. Below 10 with less cash, it shows a warning, and at
		// 10 or more a notice. No cash or energy changes here.
		if (PlayerPrefs.GetInt ("curr_energy") < 10) {
			if (PlayerPrefs.GetInt ("total_cash") >= 100) {
				GameObject objCashWarning = Instantiate (popup);
				objCashWarning.name = "EnergyPurchase";
				objCashWarning.GetComponent<PopUp> ().setPopUp ("Purchase Energy", "Click 'OK' to purchase 1 Energy for 100 Cash.", "OK", "energyPurchase");
				objCashWarning.gameObject.transform.SetParent (gameObject.transform, false);

			} else {
				// call Warning message box 
				GameObject objCashWarning = Instantiate (popup);
				objCashWarning.name = "NotEnoughCash";
				objCashWarning.GetComponent<PopUp> ().setPopUp ("Insufficient Cash", "Complete missions to earn more Cash", "OK", "ok");
				objCashWarning.gameObject.transform.SetParent (gameObject.transform, false);


			}
		} else {
			GameObject objCashWarning = Instantiate (popup);
			objCashWarning.name = "EnergyPurchase";
			objCashWarning.GetComponent<PopUp> ().setPopUp ("Energy regained", "You are now ready for new missions.", "OK", "ok");
			objCashWarning.gameObject.transform.SetParent (gameObject.transform, false);
		}

	}

	public void EnergyAdd(int inc){
		// inc is not read; each call adds exactly one energy and redraws the bar.
		PlayerPrefs.SetInt ("curr_energy", PlayerPrefs.GetInt ("curr_energy") + 1);
		setHeaderUI ("energy", 0);
	}

	//------------------------------ XP ----------------------------------------//
	public void UpdateXP (int inc)
	{
		setHeaderUI ("xp", inc);
	}

	//------------------------------ Level ----------------------------------------//
	public void UpdateLevel (int inc)
	{
		// The banner shows the amount passed in, not the resulting level.
		callback.text = "Level " + inc + " Up";
		setHeaderUI ("lvl", inc);
	}

	//------------------------------ Score ----------------------------------------//
	public void UpdateScore (int inc)
	{
		setHeaderUI ("score", inc);
	}

	/// <summary>
	/// Animation state for cash and gold: the target is where the shown number stops, current is
	/// the shown number, and value is the amount staged but not yet stored.
	/// </summary>
	int cashTarget;
	int cashCurrent;
	int cashValue;

	int goldTarget;
	int goldCurrent;
	int goldValue;

	int xpTarget;
	int xpCurrent;
	int xpValue;

	int lvlTarget;
	int lvlCurrent;
	int lvlValue;

	/// <summary>
	/// UpdateCash and UpdateGold set these flags, and Update clears them once the count reaches its
	/// target.
	/// </summary>
	bool isCashUpdated;
	bool isGoldUpdated;
	bool isXpUpdated;
	bool isLevelUpdated;

	public bool buyFromCash (int cost)
	{
		// Deducts and redraws only when the balance covers cost, so a cost equal to the balance
		// leaves 0. On false nothing is changed or shown, and NotEnoughCash is a separate call.
		if (cost <= PlayerPrefs.GetInt ("total_cash")) {
			PlayerPrefs.SetInt ("total_cash", PlayerPrefs.GetInt ("total_cash") - cost);
			setHeaderUI ("cash", 0);
			return true;
		}

		return false;
	}
	public void NotEnoughCash ()
	{
		GameObject objCashWarning = Instantiate (popup);
		objCashWarning.name = "NotEnoughCash";
		objCashWarning.GetComponent<PopUp> ().setPopUp ("Insufficient Cash", "You have insufficient cash, purchase cash pack from the store", "OK", "ok");
		objCashWarning.gameObject.transform.SetParent (gameObject.transform, false);
	}
	public void NotEnoughGold()
	{
		GameObject objCashWarning = Instantiate (popup);
		objCashWarning.name = "NotEnoughCash";
		objCashWarning.GetComponent<PopUp> ().setPopUp ("Insufficient Gold", "You have insufficient gold, purchase gold pack from the store", "OK", "ok");
		objCashWarning.gameObject.transform.SetParent (gameObject.transform, false);
	
	}
	public bool buyFromGold (int cost)
	{
		// Applies the same rule as buyFromCash to total_gold.
		if (cost <= PlayerPrefs.GetInt ("total_gold")) {
			PlayerPrefs.SetInt ("total_gold", PlayerPrefs.GetInt ("total_gold") - cost);
			setHeaderUI ("gold", 0);
			return true;
		}
		
		return false;
	}
}
