/*
 * Drives the main menu scene through text commands and checks what the player sees and what is
 * saved in PlayerPrefs. Most tests seed PlayerPrefs keys, call LoadMenu, send commands through Do,
 * then read header texts, CanvasGroup alphas and saved keys. Do returns a text log, and some
 * asserts search it, such as the fill lines printed by "show". Unless a test seeds them, play
 * starts at 50 cash, 15 gold, level 1 and 0/100 XP, and the worked numbers below start from there.
 * Many tests end by checking that EngineHost recorded no exceptions.
 */
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuOpensWithTheHeader ()
	{
		Load ();
		// The unseeded header reads 50 cash, 15 gold and 0 of 100 XP at level 1.
		Assert.Equal ("50", Text ("Canvas/Header/cashTxt"));
		Assert.Equal ("15", Text ("Canvas/Header/goldTxt"));
		Assert.Equal ("0/100", Text ("Canvas/Header/xpText"));
		Assert.Equal ("1", Text ("Canvas/Header/lvlTxt"));
		// A fill of 1.00 means energy starts full.
		Assert.Contains ("Canvas/Header/energyBar: fill 1.00", Do ("show"));
	}

	[Fact]
	public void MenusTasksAndBack ()
	{
		LoadMenu ();
		// Opening Tasks hides MainMenu (alpha 0), and the DailyTasks tab is chosen over
		// Achievements.
		Do ("Canvas OpenMenu Tasks", "Canvas OpenTask DailyTasks");
		Assert.Equal (new float[] { 0, 1 }, new[] { Alpha ("Canvas/MainMenu"), Alpha ("Canvas/Tasks") });
		Assert.Equal (new float[] { 1, 0 }, new[] { Alpha ("Canvas/Tasks/DailyTasks"), Alpha ("Canvas/Tasks/Achievements") });
		Do ("Canvas OpenMenu PlayerStore");
		// With no level finished, the PlayerStore is refused with an access popup;
		// StoreAndInventoryOpenOnceTheFirstLevelIsDone shows the other case.
		Assert.Equal ("Access Denied", Text ("Canvas/PlayerStoreAccess/Title"));
		// Escape first closes the popup, which leaves the Tasks menu that was open before it.
		Do ("key Escape");
		Assert.Equal (1, Alpha ("Canvas/Tasks"));
		// After the popup's Action, Escape goes back to MainMenu.
		Do ("PlayerStoreAccess Action", "key Escape");
		Assert.Equal (1, Alpha ("Canvas/MainMenu"));
		Do ("Canvas OpenMenu GunStore", "Canvas Back");
		Assert.Equal (new float[] { 1, 0 }, new[] { Alpha ("Canvas/MainMenu"), Alpha ("Canvas/GunStore") });
		// Escape on MainMenu itself asks to exit, and confirming sets QuitRequested.
		Do ("key Escape");
		Assert.Equal ("Do you want to exit?", Text ("Canvas/Exit/Message"));
		Do ("Exit Action");
		Assert.True (EngineHost.QuitRequested);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void TheWalletCountsUpAndBuysOnlyWhatItCovers ()
	{
		LoadMenu ();
		// The header text moves to 60 at once, while total_cash still holds the earlier 50, so the
		// shown figure and the saved total can differ during a count.
		Do ("Canvas UpdateCash 30");
		Assert.Equal ("60", Text ("Canvas/Header/cashTxt"));
		Assert.Equal (50, PlayerPrefs.GetInt ("total_cash"));
		// A second update and a short wait bring both values to 100, which is 50 + 30 + 20.
		Do ("Canvas UpdateCash 20", "wait 0.1");
		Assert.Equal ("100", Text ("Canvas/Header/cashTxt"));
		Assert.Equal (100, PlayerPrefs.GetInt ("total_cash"));
		// Each buy asks for one more than the balance (101 against 100 cash, 16 against 15 gold),
		// so both are refused and the totals stay as they were.
		Do ("Canvas buyFromCash 101", "Canvas buyFromGold 16");
		Assert.Equal (new[] { 100, 15 }, new[] { PlayerPrefs.GetInt ("total_cash"), PlayerPrefs.GetInt ("total_gold") });
		// Spending exactly the balance is allowed and takes both totals to zero.
		Do ("Canvas buyFromCash 100", "Canvas buyFromGold 15");
		Assert.Equal (new[] { "0", "0" }, new[] { Text ("Canvas/Header/cashTxt"), Text ("Canvas/Header/goldTxt") });
		// After 0.1 s the gold text has counted to 1 of the 2 added, while total_gold still reads
		// 0; after another 0.1 s the saved total reaches 2.
		Do ("Canvas UpdateGold 2", "wait 0.1");
		Assert.Equal ("1", Text ("Canvas/Header/goldTxt"));
		Assert.Equal (0, PlayerPrefs.GetInt ("total_gold"));
		Do ("wait 0.1", "Canvas freeCashButton");
		Assert.Equal (2, PlayerPrefs.GetInt ("total_gold"));
		Assert.Equal ("Free Cash", Text ("Canvas/FreeCash/Title"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void EnergyIsBoughtWithCashAndSpent ()
	{
		// Seeds 150 cash and energy one short of full, so one purchase can be afforded and fills
		// the bar.
		PlayerPrefs.SetInt ("total_cash", 150);
		PlayerPrefs.SetInt ("curr_energy", 9);
		LoadMenu ();
		Do ("Canvas PurchaseEnergy");
		Assert.Equal ("Purchase Energy", Text ("Canvas/EnergyPurchase/Title"));
		// The purchase takes 100 cash (150 to 50) and adds the missing point, 9 to 10.
		Do ("EnergyPurchase Action");
		Assert.Equal (new[] { 50, 10 }, new[] { PlayerPrefs.GetInt ("total_cash"), PlayerPrefs.GetInt ("curr_energy") });
		Assert.Contains ("Canvas/Header/energyBar: fill 1.00", Do ("show"));
		// With energy already full, the same button shows a different title and charges nothing.
		Do ("Canvas PurchaseEnergy");
		Assert.Equal ("Energy regained", Text ("Canvas/EnergyPurchase/Title"));
		// Spending 1 energy leaves 9 (fill 0.90), but only 50 cash is left, which is less than the
		// 100 the purchase takes.
		Do ("EnergyPurchase Close", "Canvas UpdateEnergy 1", "Canvas PurchaseEnergy");
		Assert.Equal ("Insufficient Cash", Text ("Canvas/NotEnoughCash/Title"));
		Assert.Contains ("Canvas/Header/energyBar: fill 0.90", Do ("show"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void XpLevelAndScore ()
	{
		LoadMenu ();
		// 130 XP against a need of 100 raises the level to 2 and carries 30 over; the next need is
		// 150, so the bar fills 30/150 = 0.20.
		Do ("Canvas UpdateXP 130", "Canvas UpdateScore 25");
		Assert.Equal (new[] { "30/150", "2", "25" }, new[] { Text ("Canvas/Header/xpText"), Text ("Canvas/Header/lvlTxt"), Text ("Canvas/Header/scoreTxt") });
		Assert.Contains ("Canvas/Header/xpBar: fill 0.20", Do ("show"));
		// UpdateLevel adds to the current level, 2 + 1 = 3, and the callback text names the amount
		// added.
		Do ("Canvas UpdateLevel 1");
		Assert.Equal (new[] { "3", "Level 1 Up" }, new[] { Text ("Canvas/Header/lvlTxt"), Text ("Canvas/Header/callback") });
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void SpecialOfferGoesToBillingWhichAnswersUnpaid ()
	{
		LoadMenu ();
		// Fixing the seed fixes which offer OpenChristmasOffer picks: seed 0 gives the pack offer
		// here, and seed 2 in PaidOffers gives the gift offer.
		UnityEngine.Random.InitState (0);
		Do ("Canvas OpenChristmasOffer");
		Assert.Equal ("Special Offer Pack", Text ("Canvas/SpecialOffer(Clone)/Title"));
		// The instance name holds parentheses, so it is quoted as one command word.
		Do ("\"SpecialOffer(Clone)\" BuyOffer");
		Assert.Equal ("Error", Text ("Canvas/MyPopup/Title"));
		// Billing is not connected in this run, so buying ends in the Error popup and level
		// progress stays at 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("GlasgowPrimary_LevelComp"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void MissionSelectionShowsTheLevelAndWrapsWithinTheUnlocked ()
	{
		// A LevelComp of 4 makes level 3 of 15 the newest playable level, and the selection opens
		// on it.
		PlayerPrefs.SetInt ("GlasgowPrimary_LevelComp", 4);
		LoadMenu ();
		Do ("Canvas OpenMenu MissionSelection");
		Assert.Equal ("3/15", Text ("Canvas/MissionSelection/LEVEL"));
		// The objective is typed out over time: right after opening, fewer than 5 characters show,
		// and all of them show after a second.
		string objective = "Find the dealer hiding in the changing rooms.", typed = Text ("Canvas/MissionSelection/OBJECTIVE");
		Assert.True (typed.Length < 5 && objective.StartsWith (typed), typed);
		Do ("wait 1");
		Assert.Equal (objective, Text ("Canvas/MissionSelection/OBJECTIVE"));
		string show = Do ("show");
		// STATUS_BAR fills 3/15 = 0.20.
		foreach (string shown in new[] { "LEVEL_TIME: \"00:04:00\"", "CASH: \"200\"", "GOLD: \"9\"", "XP: \"55\"", "GUN: \"M 107\"", "GUN_IMG: sprite M 107", "LEVEL_STATUS: \" \"", "STATUS_BAR: fill 0.20" })
			Assert.Contains ("Canvas/MissionSelection/" + shown, show);
		// Past the newest unlocked level, next wraps to level 1, and prev from 1 wraps back to 3,
		// not to 15.
		Do ("MissionSelection nextLevel");
		Assert.Equal ("1/15", Text ("Canvas/MissionSelection/LEVEL"));
		Do ("MissionSelection prevLevel");
		Assert.Equal ("3/15", Text ("Canvas/MissionSelection/LEVEL"));
		// Draw switches series; the daily series has 10 levels and its own rewards.
		Do ("MissionSelection Draw Daily");
		Assert.Equal (new[] { "Daily", "1/10", "80" }, new[] { Text ("Canvas/MissionSelection/SERIES"), Text ("Canvas/MissionSelection/LEVEL"), Text ("Canvas/MissionSelection/CASH") });
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void ALevelTimeReadsTheSameInACommaCulture ()
	{
		// Keeps the thread's culture so the finally block can restore it for later tests.
		CultureInfo culture = CultureInfo.CurrentCulture;
		// de-DE uses a comma as its decimal separator, so a culture-dependent parse would not read
		// "90.5" as 90.5.
		CultureInfo.CurrentCulture = new CultureInfo ("de-DE");
		try {
			XmlDocument doc = new XmlDocument ();
			doc.LoadXml ("<level><time>90.5</time></level>");
			Assert.Equal (90.5f, new GameDataReader.Levels (doc.DocumentElement).LevelTime);
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void PlayingALevelChecksThenLoadsTheGameplay ()
	{
		// LevelComp 3 makes level 2 the newest. No gun is equipped yet, so the first PlayGame
		// stops at an empty-inventory popup and spends no energy (still 10).
		PlayerPrefs.SetInt ("GlasgowPrimary_LevelComp", 3);
		LoadMenu ();
		Do ("Canvas OpenMenu MissionSelection", "MissionSelection PlayGame");
		Assert.Equal ("Empty Inventory", Text ("Canvas/PopUp(Clone)/Title"));
		Assert.Equal (10, PlayerPrefs.GetInt ("curr_energy"));
		// The popup's Action opens the GunStore on the rifle tab at AK 47.
		Do ("\"PopUp(Clone)\" Action");
		Assert.Equal (1, Alpha ("Canvas/GunStore"));
		Assert.Equal ("AK 47", Text ("Canvas/GunStore/CurrentGunName"));
		// The first buyGun buys the gun and shows a popup; after the popup is closed, the second
		// buyGun equips the same gun, so PlayGame can start.
		Do ("GunStore buyGun", "\"PopUp(Clone)\" Close", "GunStore buyGun", "Canvas OpenMenu MissionSelection", "MissionSelection PlayGame");
		// PlayGame saves the chosen level's time, target and rewards for the gameplay scene and
		// spends one energy, 10 to 9.
		Assert.Equal (210f, PlayerPrefs.GetFloat ("GPTime"));
		Assert.Equal ("Lookouts", PlayerPrefs.GetString ("GPTarget"));
		Assert.Equal (new[] { 150, 7, 47 }, new[] { PlayerPrefs.GetInt ("CashReward"), PlayerPrefs.GetInt ("GoldReward"), PlayerPrefs.GetInt ("XpReward") });
		Assert.Equal (9, PlayerPrefs.GetInt ("curr_energy"));
		// The gameplay scene loads after a delay, so it is checked only after the wait.
		Do ("wait 1");
		Assert.Equal ("Gameplay_Gymnasium", Application.loadedLevelName);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void DailyCountdownSurvivesARestart ()
	{
		// Marks the daily mission done, stamps the current time as the save time and leaves a full
		// 86400 s (24 h) to count down.
		PlayerPrefs.SetString ("DailyMission", "Done");
		PlayerPrefs.SetString ("DailyMissionTime", DateTime.Now.ToBinary ().ToString ());
		PlayerPrefs.SetFloat ("DailyMissionRemainingTime", 86400f);
		// Moving the stamp back one hour counts as an hour away: 86400 - 3600 = 82800 s, and after
		// the 1 s wait 82799 s reads 22h:59m:59s. Only the prefix is checked, which allows for
		// frame timing.
		AwayFor (3600);
		LoadMenu ();
		Do ("Canvas OpenMenu MissionSelection", "wait 1");
		Assert.StartsWith ("22h:59m:5", Text ("Canvas/MissionSelection/DAILY_TIME"));
		// Quitting, then another hour away and a reload, take off a further 3600 s, so the
		// countdown reads 21h:59m:5x.
		EngineHost.Quit ();
		AwayFor (3600);
		Load ();
		Do ("wait 1");
		Assert.StartsWith ("21h:59m:5", Text ("Canvas/MissionSelection/DAILY_TIME"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void TheGunStoreShowsBuysAndEquipsAGun ()
	{
		LoadMenu ();
		// The store opens on the sniper tab at M 107, priced 50 cash, with its stat bars and a buy
		// button.
		Do ("Canvas OpenMenu GunStore");
		Assert.Equal (new[] { "M 107", "50" }, new[] { Text ("Canvas/GunStore/CurrentGunName"), Text ("Canvas/GunStore/CurrentGunPrice") });
		string show = Do ("show");
		foreach (string shown in new[] { "rangeBar: fill 0.80", "clipBar: fill 0.10", "accuracyBar: fill 0.70", "damageBar: fill 0.60", "priceIcon: sprite cashIcon", "buyBtn: sprite buySprite" })
			Assert.Contains ("Canvas/GunStore/" + shown, show);
		// The price takes all 50 cash.
		Do ("GunStore buyGun");
		Assert.Equal ("Congratulations!", Text ("Canvas/PopUp(Clone)/Title"));
		Assert.Equal (0, PlayerPrefs.GetInt ("total_cash"));
		// Once the gun is bought, buyGun equips it, saves its name under the sniper type and
		// switches the button sprite; a further press only reports that it is already equipped.
		Do ("\"PopUp(Clone)\" Action", "GunStore buyGun");
		Assert.Equal ("M 107", PlayerPrefs.GetString ("Sniper_CurrentGunName"));
		Assert.Contains ("Canvas/GunStore/buyBtn: sprite equippedSprite", Do ("show"));
		Do ("GunStore buyGun");
		Assert.Equal ("Already Equiped", Text ("Canvas/equiped/Title"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void StoreAndInventoryOpenOnceTheFirstLevelIsDone ()
	{
		// One finished level (LevelComp 3) is enough to open the store without the access popup.
		PlayerPrefs.SetInt ("GlasgowPrimary_LevelComp", 3);
		LoadMenu ();
		Do ("Canvas OpenMenu PlayerStore");
		Assert.Equal (1, Alpha ("Canvas/PlayerStore"));
		Do ("Canvas OpenMenu InventorySelection");
		Assert.Equal (new float[] { 0, 1 }, new[] { Alpha ("Canvas/PlayerStore"), Alpha ("Canvas/InventorySelection") });
		// GameObject.Find returns only active objects, so null here means the access popup is not
		// showing.
		Assert.Null (GameObject.Find ("PlayerStoreAccess"));
	}

	[Fact]
	public void ResultPanelFollowsTheLastGameStatus ()
	{
		// A GameStatus left by gameplay makes the menu open on MissionSelection with a result
		// panel, and the same object carries GameUp or GameOver depending on the status.
		PlayerPrefs.SetString ("GameStatus", "GameUp");
		LoadMenu ();
		Assert.Equal (1, Alpha ("Canvas/MissionSelection"));
		GameObject panel = GameObject.Find ("Canvas/GameUp Menu");
		Assert.True (panel.GetComponent<GameUp> () && !panel.GetComponent<GameOver> ());
		PlayerPrefs.SetString ("GameStatus", "GameOver");
		Load ();
		Assert.True (GameObject.Find ("Canvas/GameUp Menu").GetComponent<GameOver> ());
		// Any other status gives no result panel and opens MainMenu.
		PlayerPrefs.SetString ("GameStatus", "NONE");
		Load ();
		Assert.Null (GameObject.Find ("Canvas/GameUp Menu"));
		Assert.Equal (1, Alpha ("Canvas/MainMenu"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void EnergySpentBelowZeroResetsToTen ()
	{
		PlayerPrefs.SetInt ("curr_energy", 3);
		LoadMenu ();
		// Spending all 3 points leaves 0 and an empty bar.
		Do ("Canvas UpdateEnergy 3");
		Assert.Equal (0, PlayerPrefs.GetInt ("curr_energy"));
		Assert.Contains ("Canvas/Header/energyBar: fill 0.00", Do ("show"));
		// Spending from 0 does not go negative: energy resets to 10 and the bar is full again.
		Do ("Canvas UpdateEnergy 1");
		Assert.Equal (10, PlayerPrefs.GetInt ("curr_energy"));
		Assert.Contains ("Canvas/Header/energyBar: fill 1.00", Do ("show"));
	}

	[Fact]
	public void CarriedOverXpAndItsNeedAreReadBackOnTheNextStart ()
	{
		LoadMenu ();
		// 100 XP exactly meets the level 1 need, so level 2 starts at 0/150; after the reload,
		// both the 0 carried over and the 150 need are read back.
		Do ("Canvas UpdateXP 100");
		Load ();
		Assert.Equal (new[] { "0/150", "2" }, new[] { Text ("Canvas/Header/xpText"), Text ("Canvas/Header/lvlTxt") });
	}

	[Fact]
	public void ReviewAndUncoveredEnergyActions_AndTheEquipButton ()
	{
		// With a lose result and ReviewCount at 3, collecting the reward opens the rating popup,
		// whose Action logs OpenURL and saves it as done.
		PlayerPrefs.SetString ("GameStatus", "GameOver");
		PlayerPrefs.SetInt ("ReviewCount", 3);
		PlayerPrefs.SetInt ("total_cash", 100);
		PlayerPrefs.SetInt ("curr_energy", 5);
		PlayerPrefs.SetInt ("GlasgowPrimary_LevelComp", 3);
		LoadMenu ();
		Do ("\"GameUp Menu\" collectReward");
		Assert.Equal ("REVIEW", Text ("Canvas/PopUp(Clone)/ButtonText"));
		Assert.Contains ("OpenURL", Do ("\"PopUp(Clone)\" Action"));
		Assert.Equal ("Done", PlayerPrefs.GetString ("Review"));
		// buyFromCash 1 takes cash from 100 to 99, so the energy purchase is no longer covered and
		// energy stays 5.
		Do ("Canvas PurchaseEnergy", "Canvas buyFromCash 1", "EnergyPurchase Action");
		Assert.Equal ("You have insufficient cash, purchase cash pack from the store", Text ("Canvas/NotEnoughCash/Message"));
		Assert.Equal (new[] { 99, 5 }, new[] { PlayerPrefs.GetInt ("total_cash"), PlayerPrefs.GetInt ("curr_energy") });
		// With no gun equipped, EquipAction sends the player to the GunStore at AK 47.
		Do ("NotEnoughCash Close", "MissionSelection EquipAction");
		Assert.Equal (1, Alpha ("Canvas/GunStore"));
		Assert.Equal ("AK 47", Text ("Canvas/GunStore/CurrentGunName"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void PaidOffersUnlockTheGunsAndTheLevelsThenNoOffersAreLeft ()
	{
		// Runs PaidOffers in a fresh run with both flags set; the body checks that billing reports
		// connected there.
		InNewRun (nameof (PaidOffers), true, true);
	}

	void PaidOffers ()
	{
		LoadMenu ();
		Assert.True (UM_InAppPurchaseManager.Client.IsConnected);
		// Seed 2 picks the gift offer. It buys every gun and unlocks both gun types without
		// equipping any, so Rifle_CurrentGunName stays NAN.
		UnityEngine.Random.InitState (2);
		Do ("Canvas OpenChristmasOffer");
		Assert.Equal ("Special Gift Offer Pack", Text ("Canvas/SpecialOffer(Clone)/Title"));
		Do ("\"SpecialOffer(Clone)\" BuyOffer", "MyPopup Action");
		Assert.Equal (new[] { "Done", "NotDone" }, new[] { PlayerPrefs.GetString ("Christmas_All_Items"), PlayerPrefs.GetString ("SpecialOfferPacks") });
		foreach (string gun in new[] { "M 107", "M 24", "SVD", "AK 47", "M 16", "G 36" })
			Assert.Equal ("purchased", PlayerPrefs.GetString (gun + "_status"));
		Assert.Equal (new[] { "Unlocked", "Unlocked", "NAN" }, new[] { PlayerPrefs.GetString ("Sniper_Gun"), PlayerPrefs.GetString ("Rifle_Gun"), PlayerPrefs.GetString ("Rifle_CurrentGunName") });
		// Seed 0 picks the level pack. It sets LevelComp to 16, one past the 15 levels, so the
		// selection shows 15/15 and the offer closes.
		UnityEngine.Random.InitState (0);
		Do ("Canvas OpenMenu MissionSelection", "Canvas OpenChristmasOffer", "\"SpecialOffer(Clone)\" BuyOffer");
		Assert.Equal ("Purchase success", Text ("Canvas/MyPopup/Title"));
		Assert.Equal (16, PlayerPrefs.GetInt ("GlasgowPrimary_LevelComp"));
		Assert.Equal ("15/15", Text ("Canvas/MissionSelection/LEVEL"));
		Assert.Null (GameObject.Find ("SpecialOffer(Clone)"));
		// With both offers bought, opening offers shows the NoOffers message.
		Do ("Canvas OpenChristmasOffer");
		Assert.Equal ("No Offers available yet", Text ("Canvas/NoOffers/Message"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void LevelLockAndReplayCut ()
	{
		// With LevelComp 3, level 1 is a replay, level 2 the newest and level 3 locked.
		PlayerPrefs.SetInt ("GlasgowPrimary_LevelComp", 3);
		LoadMenu ();
		UIManager ui = Find<UIManager> ();
		// Replaying level 1 shows 75 cash, 4 gold and 40 XP.
		ui.DrawUI ("Glasgow", "Primary", 1);
		Assert.Equal (new[] { "75", "4", "40" }, new[] { Text ("Canvas/MissionSelection/CASH"), Text ("Canvas/MissionSelection/GOLD"), Text ("Canvas/MissionSelection/XP") });
		// Level 2 shows 150 cash and 7 gold, the same rewards that PlayGame saves in
		// PlayingALevelChecksThenLoadsTheGameplay, and a blank status.
		ui.DrawUI ("Glasgow", "Primary", 2);
		Assert.Equal (new[] { "150", "7", " " }, new[] { Text ("Canvas/MissionSelection/CASH"), Text ("Canvas/MissionSelection/GOLD"), Text ("Canvas/MissionSelection/LEVEL_STATUS") });
		// Level 3 is beyond LevelComp, so it is marked Locked.
		ui.DrawUI ("Glasgow", "Primary", 3);
		Assert.Equal ("Locked", Text ("Canvas/MissionSelection/LEVEL_STATUS"));
		// STATUS_BAR follows progress, not the drawn level: 2/15 is about 0.13 with LevelComp 3,
		// just as 3/15 = 0.20 with LevelComp 4 above.
		Assert.Contains ("Canvas/MissionSelection/STATUS_BAR: fill 0.13", Do ("Canvas OpenMenu MissionSelection", "show"));
		// Playing the locked level only shows a popup: nothing is saved for gameplay and the menu
		// scene stays loaded.
		Do ("MissionSelection PlayGame", "wait 1");
		Assert.Equal ("Locked", Text ("Canvas/PopUp(Clone)/Title"));
		Assert.False (PlayerPrefs.HasKey ("GPTime"));
		Assert.Equal ("MainMenuZalrotro", Application.loadedLevelName);
	}

	[Fact]
	public void DailyCountdownCountsAPauseAndReopensTheMissionAtZero ()
	{
		// One hour of daily cooldown is left and a gun is equipped, so only the cooldown holds
		// PlayGame back.
		PlayerPrefs.SetString ("DailyMission", "Done");
		PlayerPrefs.SetString ("DailyMissionTime", DateTime.Now.ToBinary ().ToString ());
		PlayerPrefs.SetFloat ("DailyMissionRemainingTime", 3600f);
		PlayerPrefs.SetString ("Sniper_CurrentGunName", "M 107");
		LoadMenu ();
		Do ("Canvas OpenMenu MissionSelection", "MissionSelection Draw Daily", "MissionSelection PlayGame");
		Assert.Equal ("Daily Missions", Text ("Canvas/PopUp(Clone)/Title"));
		// 10 s pass in play and 3589 s while paused, 3599 s in all, so 1 s remains; the 1.5 s wait
		// after unpausing runs the countdown to zero and reopens the daily mission.
		Do ("wait 10");
		EngineHost.Pause (true);
		AwayFor (3589);
		EngineHost.Pause (false);
		Do ("\"PopUp(Clone)\" Close", "wait 1.5");
		Assert.Equal ("NotDone", PlayerPrefs.GetString ("DailyMission"));
		Assert.Equal ("00h:00m:00s", Text ("Canvas/MissionSelection/DAILY_TIME"));
		Do ("MissionSelection PlayGame", "wait 1");
		Assert.Equal ("Gameplay_Gymnasium", Application.loadedLevelName);
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void GunsAreBoughtOnlyWhenCashOrGoldCoversThem ()
	{
		LoadMenu ();
		// M 24 costs more than the 50 cash and SVD more than the 15 gold, so both are refused and
		// stay unpurchased.
		Do ("Canvas OpenMenu GunStore", "GunStore openGunName \"M 24\"", "GunStore buyGun");
		Assert.Equal ("Insufficient Cash", Text ("Canvas/NotEnoughCash/Title"));
		Do ("NotEnoughCash Close", "GunStore openGunName SVD", "GunStore buyGun");
		Assert.Equal ("Insufficient Gold", Text ("Canvas/NotEnoughGold/Title"));
		Assert.Equal (new[] { "unpurchased", "unpurchased" }, new[] { PlayerPrefs.GetString ("M 24_status"), PlayerPrefs.GetString ("SVD_status") });
		// AK 47 is priced in gold: buying it takes gold from 15 to 0 and leaves the 50 cash
		// untouched.
		Do ("NotEnoughGold Close", "GunStore openGunName \"AK 47\"", "GunStore buyGun");
		Assert.Equal ("purchased", PlayerPrefs.GetString ("AK 47_status"));
		Assert.Equal (new[] { 50, 0 }, new[] { PlayerPrefs.GetInt ("total_cash"), PlayerPrefs.GetInt ("total_gold") });
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void AStoreTabOpensOnTheEquippedGunWithoutEquippingOne ()
	{
		LoadMenu ();
		// Switching tabs shows each type's gun without saving a current gun, so both names stay
		// NAN and PlayGame still finds an empty inventory.
		Do ("Canvas OpenMenu GunStore", "GunStore openGunType Rifle", "GunStore openGunType Sniper");
		Assert.Equal ("M 107", Text ("Canvas/GunStore/CurrentGunName"));
		Assert.Equal (new[] { "NAN", "NAN" }, new[] { PlayerPrefs.GetString ("Sniper_CurrentGunName"), PlayerPrefs.GetString ("Rifle_CurrentGunName") });
		Do ("Canvas OpenMenu MissionSelection", "MissionSelection PlayGame");
		Assert.Equal ("Empty Inventory", Text ("Canvas/PopUp(Clone)/Title"));
		// Once M 24 is marked purchased directly, buyGun equips it without a charge, and after
		// switching tabs away and back the sniper tab opens on it.
		PlayerPrefs.SetString ("M 24_status", "purchased");
		Do ("\"PopUp(Clone)\" Close", "Canvas OpenMenu GunStore", "GunStore openGunName \"M 24\"", "GunStore buyGun", "GunStore openGunType Rifle", "GunStore openGunType Sniper");
		Assert.Equal ("M 24", Text ("Canvas/GunStore/CurrentGunName"));
		Assert.Equal ("M 24", PlayerPrefs.GetString ("Sniper_CurrentGunName"));
		Assert.Empty (EngineHost.Exceptions);
	}

	[Fact]
	public void OnlyTheNewestLevelUnlocksTheNext ()
	{
		// Winning level 2 while LevelComp is 3 raises it to 4; winning the older level 1 leaves it
		// at 3.
		Assert.Equal (4, LevelCompAfterWinning (2, 3));
		Assert.Equal (3, LevelCompAfterWinning (1, 3));
	}

	/// <summary>
	/// Seeds the season, series, level and progress, skips the gameplay tutorial, forces a win,
	/// waits for the return to the menu, then reads LevelComp back.
	/// </summary>
	int LevelCompAfterWinning (int level, int levelComp)
	{
		PlayerPrefs.SetString ("GPSeason", "Glasgow");
		PlayerPrefs.SetString ("GPSeries", "Primary");
		PlayerPrefs.SetInt ("GlasgowPrimary_Level", level);
		PlayerPrefs.SetInt ("GlasgowPrimary_LevelComp", levelComp);
		PlayerPrefs.SetString ("Tutorial_Gameplay", "Done");
		Load ("Gameplay_Gymnasium");
		// Resume is sent before GameCompleted, and the 6 s wait lets the scene hand back to
		// MainMenuZalrotro.
		Do ("wait 1", "GamePlay pauseButtonsAction resume", "GamePlay GameCompleted GameUp", "wait 6");
		Assert.Equal ("MainMenuZalrotro", Application.loadedLevelName);
		Assert.Empty (EngineHost.Exceptions);
		return PlayerPrefs.GetInt ("GlasgowPrimary_LevelComp");
	}

	/// <summary>Moves the saved daily mission time back, as if the game had been closed or paused that long.</summary>
	static void AwayFor (double seconds)
	{
		// Needs DailyMissionTime set beforehand; it holds DateTime.ToBinary as text, and
		// FromBinary turns that back into the DateTime.
		DateTime saved = DateTime.FromBinary (long.Parse (PlayerPrefs.GetString ("DailyMissionTime")));
		// Subtracting the seconds makes the time since the stamp longer by that amount.
		PlayerPrefs.SetString ("DailyMissionTime", saved.AddSeconds (-seconds).ToBinary ().ToString ());
	}

	void LoadMenu ()
	{
		// Marks the practice tutorial done so that loading the menu does not start it.
		PlayerPrefs.SetString ("Tutorial_Practice", "Done");
		Load ();
	}

	static float Alpha (string path)
	{
		// Throws if the path finds no active object or the object has no CanvasGroup; in these
		// tests, alpha 1 is a shown menu and 0 a hidden one.
		return GameObject.Find (path).GetComponent<CanvasGroup> ().alpha;
	}
}
