using UnityEngine;

/// <summary>
/// The loading screen the game instantiates between scenes: LaodingScene's bar, plus the ad shown
/// on every loading screen.
/// </summary>
public class Loading : LaodingScene {

	public void levelName(string scene){
		startScene (scene, true, "Loading");

		if (IntegrationManager.Instance) {
			IntegrationManager.Instance.EveryLoadingScreen ();
		}
	}
}
