using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message popup with one action button. The button runs the action given to setPopUp and then
/// destroys the popup; Close destroys it without running anything.
/// </summary>
public class PopUp : MonoBehaviour {

	// Store page opened by the "review" action.
	const string StorePage = "market://details?id=com.company.game";

	public Text Title;
	public Text Message;
	public Text ButtonText;
	public GameObject CloseButton;

	string action = string.Empty;

	public void setPopUp(string title, string message, string buttonText, string _action){
		Title.text = title;
		Message.text = message;
		ButtonText.text = buttonText;
		action = _action;

		// "ok" only closes, so the close button is shown just for popups that ask for something.
		if (CloseButton != null) {
			CloseButton.SetActive (!action.Equals ("ok"));
		}
	}

	/// <summary>
	/// Any action other than "ok", "quit", "energyPurchase" and "review" is a gun name: the gun
	/// store opens on that gun.
	/// </summary>
	public void Action(){
		GameController GC = FindObjectOfType<GameController> ();

		if (action.Equals ("ok")) {

		} else if (action.Equals ("quit")) {
			Application.Quit ();
		} else if (action.Equals ("energyPurchase")) {
			if (GC.buyFromCash (100)) {
				GC.EnergyAdd (1);
			} else {
				GC.NotEnoughCash ();
			}
		} else if (action.Equals ("review")) {
			PlayerPrefs.SetString ("Review", "Done");
			Application.OpenURL (StorePage);
		} else {
			GC.OpenMenu ("GunStore");
			GunStore GS = FindObjectOfType<GunStore> ();
			if (GS) {
				GS.openGunName (action);
			}
		}

		Close ();
	}

	public void Close(){
		Destroy (gameObject);
	}
}
