using UnityEngine;

/// <summary>
/// Main menu tutorial that points a new player at the first mission. Its state is kept in
/// "ZalrotroTutorial" and becomes "Done" once the first Primary level is completed.
/// </summary>
public class TutorialManager : MonoBehaviour {

	public GameObject[] Steps;

	void Awake () {
		if (!PlayerPrefs.HasKey ("ZalrotroTutorial")) {
			PlayerPrefs.SetString ("ZalrotroTutorial", "NotDone");
		}
	}

	void Start () {
		if (PlayerPrefs.GetString ("ZalrotroTutorial") == "NotDone") {
			CheckStatus ();
		} else {
			OpenTutorialStep (-1);
		}
	}

	/// <summary>
	/// Shows the step of that index and hides the others; an index out of range, such as 100,
	/// hides them all.
	/// </summary>
	public void OpenTutorialStep(int step){
		for (int i = 0; i < Steps.Length; i++) {
			if (Steps [i] != null) {
				Steps [i].SetActive (i == step);
			}
		}
	}

	public void CheckStatus(){
		// GlasgowPrimary_LevelComp starts at 2 and goes up by one when the newest Primary level is
		// completed, so above 2 means level 1 is done.
		if (PlayerPrefs.GetInt ("GlasgowPrimary_LevelComp") > 2) {
			PlayerPrefs.SetString ("ZalrotroTutorial", "Done");
			OpenTutorialStep (-1);
		} else {
			OpenTutorialStep (0);
		}
	}
}
