using UnityEngine;

/// <summary>
/// Touch marker placed by MutliFingersScreenTouch; it keeps the finger it belongs to.
/// </summary>
public class FingerTouch : MonoBehaviour {

	public int fingerIndex = -1;
	public TextMesh Label;

	public void InitTouch(int finger){
		fingerIndex = finger;

		if (Label != null) {
			Label.text = finger.ToString ();
		}
	}
}
