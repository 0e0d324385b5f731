// Stand-in for the AdColony set-up: not rebuilt; logs what it would show.
using UnityEngine;

public class AdColonyConFig {

	public static AdColonyConFig instance { get; } = new AdColonyConFig ();

	public void PlayAdColonyVideo () {
		Debug.Log ("AdColony: play video");
	}
}
