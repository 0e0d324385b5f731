using UnityEngine;

/// <summary>
/// Main menu effects, each an object found by its name: Show activates it and plays its particles.
/// </summary>
public class UIEffects : MonoBehaviour {

	public GameObject[] Effects;

	public void Show(string name){
		foreach (GameObject E in Effects) {
			if (E.name == name) {
				E.SetActive (true);

				ParticleSystem particles = E.GetComponentInChildren<ParticleSystem> ();
				if (particles) {
					particles.Play ();
				}
			}
		}
	}
}
