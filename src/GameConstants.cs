using UnityEngine;

/// <summary>
/// Game counters kept in PlayerPrefs: the daily mission state, the support contracts completed
/// and the chiefs killed today and in all.
/// </summary>
public class GameConstants {

	public static string getDailyMission(){
		// A missing key reads as "NotDone", so a new player has a daily mission open.
		if (!PlayerPrefs.HasKey ("DailyMission")) {
			return "NotDone";
		}
		return PlayerPrefs.GetString ("DailyMission");
	}

	public static void setDailyMission(string status){
		PlayerPrefs.SetString ("DailyMission", status);
	}

	public static int getGameContracts(){
		return PlayerPrefs.GetInt ("GameContracts");
	}

	public static void setGameContracts(){
		PlayerPrefs.SetInt ("GameContracts", PlayerPrefs.GetInt ("GameContracts") + 1);
	}

	public static void setDailyChiefs(int count){
		PlayerPrefs.SetInt ("DailyChiefs", PlayerPrefs.GetInt ("DailyChiefs") + count);
	}

	public static void setGameChiefs(){
		PlayerPrefs.SetInt ("GameChiefs", PlayerPrefs.GetInt ("GameChiefs") + 1);
	}
}
