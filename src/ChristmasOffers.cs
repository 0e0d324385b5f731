using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Special offer popup. Buying goes through IntegrationManager's billing; its purchase handler
/// calls PurchasedOffer when the product is bought.
/// </summary>
public class ChristmasOffers : MonoBehaviour {

	public Text Title;
	public Text Message;

	public string offer = string.Empty;

	public void setSpecialOffer(string title, string message, string _offer){
		Title.text = title;
		Message.text = message;
		offer = _offer;
	}

	/// <summary>
	/// The product ids are the ones the purchase handler checks.
	/// </summary>
	public void BuyOffer(){
		if (!IntegrationManager.Instance) {
			return;
		}

		if (offer.Equals ("Unlock_Levels")) {
			IntegrationManager.Instance.Purchase_NonConsumable ("unlock_levels");
		} else if (offer.Equals ("Unlock_Items")) {
			IntegrationManager.Instance.Purchase_NonConsumable ("unlock_all");
		}
	}

	public void PurchasedOffer(){
		if (offer.Equals ("Unlock_Levels")) {
			UIManager UI = FindObjectOfType<UIManager> ();
			if (UI) {
				UI.UnlockAllLevels ();
			}
		} else if (offer.Equals ("Unlock_Items")) {
			// Every gun of the store is bought, as GunStore.buyGun buys one.
			foreach (GameDataReader.GunStore type in GameDataReader.Instance.AllGuns) {
				foreach (GameDataReader.MyGuns gun in type.listOfGuns) {
					PlayerPrefs.SetString (gun.Name + "_status", "purchased");
				}
				PlayerPrefs.SetString (type.Name + "_Gun", "Unlocked");
			}
		}

		Close ();
	}

	public void Close(){
		Destroy (gameObject);
	}
}
