/*
 * Runs the gun shop screen, with each gun's state kept in PlayerPrefs keys. Start seeds an
 * "unpurchased" status for every sprite and "NAN" as the equipped name for each type, then shows M
 * 107. openGunType and openGunName pick a gun, and getDataForGun copies its stats from
 * GameDataReader into the UI and into the fields TypeOfGun, Name and priceType, plus the price
 * label. buyGun acts on those fields, so a gun must be shown before buyGun is pressed. A gun moves
 * from unpurchased to purchased by paying, and to equipped on a second press.
 */
using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;

public class GunStore : MonoBehaviour {

	public AudioClip clicksound;
	public GameDataReader GunData;
	[Header ("	UI")]
	[Space(10)]
	public Text CurrentGunName;
	public Text CurrentGunPrice;
	public Image priceIcon;
	public Sprite cashIcon, goldIcon;
	public Button buyBtn;
	public Sprite buySprite, equipSprite,equippedSprite;
	public GameObject RifleContent,SniperContent;
	public GameController GC;
	/// <summary>
	/// priceType, priceOfGun, Name and TypeOfGun describe the gun last shown by getDataForGun, and
	/// buyGun reads them.
	/// </summary>
	public string priceType;
	public string priceOfGun;
	public string Name;
	public string TypeOfGun;


		

	[Space(10)]
	[Header ("	UI Values")]
	public Image rangeBar;
	public Image clipBar;
	public Image accuracyBar;
	public Image damageBar;
	public Image GunImg;

	/// <summary>
	/// Sprite names serve as gun names: they form the "&lt;name&gt;_status" keys and are compared
	/// with the names looked up in GameDataReader.
	/// </summary>
	public Sprite[] SniperSprites;
	public Sprite[] RifleSprites;


	public Sprite selected,unselected;

	public Button RifleGuns,SniperGuns;

	/// <summary>
	/// The click sound plays only when the Sounds key holds the string True, and it needs an
	/// AudioSource on this object.
	/// </summary>
	public void sounds(){
		if (PlayerPrefs.GetString ("Sounds").Equals ("True")) {
			GetComponent<AudioSource> ().PlayOneShot (clicksound);
		}
	}
	void Start () {

		GunData = FindObjectOfType<GameDataReader> ();
		GC = FindObjectOfType<GameController> ();

		foreach (Sprite s in SniperSprites) {
			// The HasKey guard keeps the statuses of guns already bought or equipped across
			// restarts.
			if (!PlayerPrefs.HasKey (s.name + "_status")) {
				PlayerPrefs.SetString (s.name + "_status", "unpurchased");
			}
		}

		foreach (Sprite s in RifleSprites) {
			if (!PlayerPrefs.HasKey (s.name + "_status")) {
				PlayerPrefs.SetString (s.name + "_status", "unpurchased");
			}
		}

		// NAN marks that no gun of this type is equipped yet, and openGunType reads it to fall
		// back to a default gun.
		if (!PlayerPrefs.HasKey ("Sniper_CurrentGunName")) {
			PlayerPrefs.SetString ("Sniper_CurrentGunName", "NAN");
		}

		if (!PlayerPrefs.HasKey ("Rifle_CurrentGunName")) {
			PlayerPrefs.SetString ("Rifle_CurrentGunName", "NAN");
		}
		// Shows the first sniper so that the fields buyGun reads are set before any press.
		getDataForGun ("Sniper", "M 107");
	}

	public void openGunType(string gunType){
		if (gunType.Equals ("Sniper")) {
			PlayerPrefs.SetString ("CurrentGunType","Sniper");
			// Opens on the equipped gun, or on the first one while none is ("NAN").
			string equipped = PlayerPrefs.GetString ("Sniper_CurrentGunName");
			openGunName(equipped == "NAN" ? "M 107" : equipped);
		} else if (gunType.Equals ("Rifle")) {
			PlayerPrefs.SetString ("CurrentGunType","Rifle");
			string equipped = PlayerPrefs.GetString ("Rifle_CurrentGunName");
			openGunName(equipped == "NAN" ? "AK 47" : equipped);
		}
	}

	public void openGunName(string gunName){
		// Sniper sprites are searched first, returning on a match; a name found in neither array
		// leaves the display as it was.
		foreach (Sprite s in SniperSprites) {
			if(s.name == gunName){
				getDataForGun ("Sniper", gunName);
				return;
			}
		}
		foreach (Sprite s in RifleSprites) {
			if(s.name == gunName){
				getDataForGun ("Rifle", gunName);
			}
		}
	}
	void Update () {

	}

	public void getDataForGun(string gunType,string gunName){
		TypeOfGun = gunType;
		Name = gunName;
		// Two-level scan: first the category whose Name equals gunType, then the entry named
		// gunName; with no match the UI stays as it was, though TypeOfGun and Name are already
		// overwritten.
		for (int x = 0; x < GunData.AllGuns.Count; x++) {
			if (GunData.AllGuns[x].Name.Equals (gunType)) {
				for (int y = 0; y < GunData.AllGuns [x].listOfGuns.Count; y++) {
					if (GunData.AllGuns [x].listOfGuns [y].Name.Equals (gunName)) {
						CurrentGunName.text = GunData.AllGuns [x].listOfGuns [y].Name;
						CurrentGunPrice.text = GunData.AllGuns [x].listOfGuns [y].Price.ToString ();
						priceOfGun = GunData.AllGuns [x].listOfGuns [y].Price.ToString ();
						if (GunData.AllGuns [x].listOfGuns [y].PriceType.Equals ("cash")) {
							priceIcon.sprite = cashIcon;
						} else if(GunData.AllGuns [x].listOfGuns [y].PriceType.Equals ("gold")){
							priceIcon.sprite = goldIcon;
						}
						priceType = GunData.AllGuns [x].listOfGuns [y].PriceType;
						// Stats are on a 0–100 scale mapped to a 0–1 fill, so Range 75 fills 0.75;
						// 1F keeps the division from truncating to 0.
						rangeBar.fillAmount = GunData.AllGuns [x].listOfGuns [y].Range * 1F / 100;
						clipBar.fillAmount = GunData.AllGuns [x].listOfGuns [y].Clip * 1F / 100;
						damageBar.fillAmount = GunData.AllGuns [x].listOfGuns [y].Damage * 1F / 100;
						accuracyBar.fillAmount = GunData.AllGuns [x].listOfGuns [y].Accuracy * 1F / 100;

						// Any type other than Sniper takes the rifle branch here.
						if (TypeOfGun.Equals ("Sniper")) {
							foreach (Sprite s in SniperSprites) {
								if (s.name == Name) {
									GunImg.sprite = s;
									// The button shows buy while the gun is unpurchased, equipped
									// when it is the stored current gun for its type, and equip
									// otherwise.
									if (PlayerPrefs.GetString (s.name + "_status") == "unpurchased") {
										buyBtn.GetComponent<Image> ().sprite = buySprite;
									} else {
										if (PlayerPrefs.GetString ("Sniper_CurrentGunName") == CurrentGunName.text) {
											buyBtn.GetComponent<Image> ().sprite = equippedSprite;
										} else {
											buyBtn.GetComponent<Image> ().sprite = equipSprite;
										}

									}
								}
							}
						} else {
							foreach (Sprite s in RifleSprites) {
								if (s.name == Name) {
									GunImg.sprite = s;
									if (PlayerPrefs.GetString (s.name + "_status") == "unpurchased") {
										buyBtn.GetComponent<Image> ().sprite = buySprite;
									} else {
										if (PlayerPrefs.GetString ("Rifle_CurrentGunName") == CurrentGunName.text) {
											buyBtn.GetComponent<Image> ().sprite = equippedSprite;
										} else {
											buyBtn.GetComponent<Image> ().sprite = equipSprite;
										}

									}
								}
							}
						}
					}
				}
			}
		}
	}



	public void buyGun(){
		if (TypeOfGun.Equals ("Sniper")) {
			// Status is read by Name but written by CurrentGunName.text; both come from the same
			// lookup in getDataForGun.
			if (PlayerPrefs.GetString (Name + "_status") == "unpurchased") {
				if (priceType.Equals ("cash")) {
					// The price is parsed back from the label text, and the bool from buyFromCash
					// decides between the success popup and the insufficient-funds popup.
					if (GC.buyFromCash (int.Parse (CurrentGunPrice.text))) {
						GameObject Pop = Instantiate (GC.popup);
						Pop.GetComponent<PopUp> ().setPopUp ("Congratulations!", "You have successfully purchased\n" + CurrentGunName.text, "OK" , "ok");
						// Passing false keeps the popup's local position, rotation and scale
						// relative to its new parent.
						Pop.transform.SetParent (GC.gameObject.transform, false);
						PlayerPrefs.SetString (CurrentGunName.text + "_status", "purchased");
						// Buying only marks the gun purchased and the type unlocked; equipping
						// needs a second press, which lands in the else branch below.
						PlayerPrefs.SetString (TypeOfGun + "_Gun", "Unlocked");
						buyBtn.GetComponent<Image> ().sprite = equipSprite;
					} else {
						GameObject Pop = Instantiate (GC.popup);
						Pop.name="NotEnoughCash";
						Pop.GetComponent<PopUp> ().setPopUp ("Insufficient Cash", "Get contracts and earn more cash", "OK" , "ok");
						Pop.gameObject.transform.SetParent (GC.gameObject.transform, false);
						buyBtn.GetComponent<Image> ().sprite = buySprite;
					}
				} else if (priceType.Equals ("gold")) {
					if (GC.buyFromGold (int.Parse (CurrentGunPrice.text))) {
						GameObject Pop = Instantiate (GC.popup);
						Pop.GetComponent<PopUp> ().setPopUp ("Congratulations!", "You have successfully purchased\n" + CurrentGunName.text, "OK" , "ok");
						Pop.transform.SetParent (GC.gameObject.transform, false);
						PlayerPrefs.SetString (CurrentGunName.text + "_status", "purchased");
						buyBtn.GetComponent<Image> ().sprite = equipSprite;
						PlayerPrefs.SetString (TypeOfGun + "_Gun", "Unlocked");
					} else {
						GameObject Pop = Instantiate (GC.popup);
						Pop.name="NotEnoughGold";
						Pop.GetComponent<PopUp> ().setPopUp ("Insufficient Gold", "Get contracts and earn more cash", "OK" , "ok");
						Pop.gameObject.transform.SetParent (GC.gameObject.transform, false);
						buyBtn.GetComponent<Image> ().sprite = buySprite;
					}
				}
			} else {
				// Equipped is decided by the stored current name, not the status; a gun set to
				// "equiped" keeps that status after another gun replaces it, and still counts as
				// owned.
				if (PlayerPrefs.GetString ("Sniper_CurrentGunName") == CurrentGunName.text) {
					GameObject Pop = Instantiate (GC.popup);
					Pop.name="equiped";
					Pop.GetComponent<PopUp> ().setPopUp ("Already Equiped", CurrentGunName.text + " is already equiped", "OK" , "ok");
					Pop.gameObject.transform.SetParent (GC.gameObject.transform, false);
					buyBtn.GetComponent<Image> ().sprite = equippedSprite;
				} else {
					// Any status other than unpurchased counts as owned, so both "purchased" and
					// "equiped" allow equipping.
					PlayerPrefs.SetString (CurrentGunName.text + "_status", "equiped");
					buyBtn.GetComponent<Image> ().sprite = equippedSprite;
					PlayerPrefs.SetString ("Sniper_CurrentGunName", CurrentGunName.text);

				}
			}
		} else if (TypeOfGun.Equals ("Rifle")) {
			// The rifle path mirrors the sniper one, keyed on Rifle_CurrentGunName.
			if (PlayerPrefs.GetString (Name + "_status") == "unpurchased") {
				if (priceType.Equals ("cash")) {
					if (GC.buyFromCash (int.Parse (CurrentGunPrice.text))) {
						GameObject Pop = Instantiate (GC.popup);
						Pop.GetComponent<PopUp> ().setPopUp ("Congratulations!", "You have successfully purchased\n" + CurrentGunName.text, "OK" ,"ok");
						Pop.transform.SetParent (GC.gameObject.transform, false);
						PlayerPrefs.SetString (CurrentGunName.text + "_status", "purchased");
						PlayerPrefs.SetString (TypeOfGun + "_Gun", "Unlocked");
						buyBtn.GetComponent<Image> ().sprite = equipSprite;
					} else {
						GameObject Pop = Instantiate (GC.popup);
						Pop.name="NotEnoughCash";
						Pop.GetComponent<PopUp> ().setPopUp ("Insufficient Cash", "Get contracts and earn more cash", "OK" , "ok");
						Pop.gameObject.transform.SetParent (GC.gameObject.transform, false);
						buyBtn.GetComponent<Image> ().sprite = buySprite;
					}
				} else if (priceType.Equals ("gold")) {
					if (GC.buyFromGold (int.Parse (CurrentGunPrice.text))) {
						GameObject Pop = Instantiate (GC.popup);
						Pop.GetComponent<PopUp> ().setPopUp ("Congratulations!", "You have successfully purchased\n" + CurrentGunName.text, "OK" , "ok");
						Pop.transform.SetParent (GC.gameObject.transform, false);
						PlayerPrefs.SetString (CurrentGunName.text + "_status", "purchased");
						buyBtn.GetComponent<Image> ().sprite = equipSprite;
						PlayerPrefs.SetString (TypeOfGun + "_Gun", "Unlocked");
					} else {
						GameObject Pop = Instantiate (GC.popup);
						Pop.name="NotEnoughGold";
						Pop.GetComponent<PopUp> ().setPopUp ("Insufficient Gold", "Get contracts and earn more cash", "OK" , "ok");
						Pop.gameObject.transform.SetParent (GC.gameObject.transform, false);
						buyBtn.GetComponent<Image> ().sprite = buySprite;
					}
				}
			} else {
				if (PlayerPrefs.GetString ("Rifle_CurrentGunName") == CurrentGunName.text) {
					GameObject Pop = Instantiate (GC.popup);
					Pop.name="NotEnoughGold";
					Pop.GetComponent<PopUp> ().setPopUp ("Already Equiped", CurrentGunName.text + " is already equiped", "OK" ,"ok");
					Pop.gameObject.transform.SetParent (GC.gameObject.transform, false);
					buyBtn.GetComponent<Image> ().sprite = equippedSprite;
				} else {
					PlayerPrefs.SetString (CurrentGunName.text + "_status", "equiped");
					buyBtn.GetComponent<Image> ().sprite = equippedSprite;
					PlayerPrefs.SetString ("Rifle_CurrentGunName", CurrentGunName.text);
				}
			}
		}

	}

}
