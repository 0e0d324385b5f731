using UnityEngine;

/// <summary>
/// Main menu effects, each an object found by its name: Show activates it and plays its particles.
/// </summary>
public class UIEffects : MonoBehaviour {

	public GameObject[] Effects;

	public void Show(string name){
		GameObject effect = null;

		if (Effects != null) {
			foreach (GameObject E in Effects) {
				if (E != null && E.name == name) {
					effect = E;
				}
			}
		}

		// Falls back to a child of that name when the list does not hold it.
		if (effect == null) {
			foreach (Transform child in transform) {
				if (child.name == name) {
					effect = child.gameObject;
				}
			}
		}

		if (effect == null) {
			return;
		}

		effect.SetActive (true);

		ParticleSystem particles = effect.GetComponentInChildren<ParticleSystem> ();
		if (particles) {
			particles.Play ();
		}
	}
}
