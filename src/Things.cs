/*
 * Handles a pickup that awards its item when the player touches it. Cash adds a random amount
 * through GamePlayController. Key, Code, Laptop and File switch on a matching toggle in
 * CollectionsDropOuts. The pickup's root object is then destroyed.
 */
using UnityEngine;

public class Things : MonoBehaviour {

	GamePlayController GPController;
	CollectionsDropOuts CollectManager;
	LevelProperties LevelManager;
	public enum DropOuts{None,Cash,Key,Code,Laptop,File};
	public DropOuts DropThing;
	public int SpecificCarCash;
	string gname=string.Empty;
	bool isCollected;

	// Use this for initialization
	void Start () {
		GPController=	FindObjectOfType<GamePlayController> ();
		CollectManager = FindObjectOfType<CollectionsDropOuts> ();
		LevelManager= FindObjectOfType<LevelProperties> ();
	}
	
void OnTriggerEnter(Collider coll){
	if (!isCollected && (coll.gameObject.tag.Equals ("Player")||coll.gameObject.tag.Equals("FighterPlayer"))) {
			isCollected = true;
			if (DropThing == DropOuts.Cash) {
				// The int overload of Random.Range excludes the upper bound, so the cash awarded
				// is 50 to 100 inclusive.
				SpecificCarCash=Random.Range (50, 101);
				GPController.addCash (SpecificCarCash);
			} else if (DropThing == DropOuts.Key) {
				// The enum name, such as "Laptop", is the toggle key. A None pickup awards nothing
				// but is still destroyed.
				gname = DropThing.ToString ();
				CollectManager.setTogglerForDrops (gname, true);
			} else if (DropThing == DropOuts.Code) {
				gname = DropThing.ToString ();
				CollectManager.setTogglerForDrops (gname, true);
			} else if (DropThing == DropOuts.Laptop) {
				gname = DropThing.ToString ();
				CollectManager.setTogglerForDrops (gname, true);
			} else if (DropThing == DropOuts.File) {
				gname = DropThing.ToString ();
				CollectManager.setTogglerForDrops (gname, true);
			}
			
			// Destroys the whole root after half a second; isCollected keeps a second trigger in
			// that window from awarding again.
			Destroy (transform.root.gameObject, 0.5f);
		}
	}
}
