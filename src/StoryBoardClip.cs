using UnityEngine;

/// <summary>
/// Story step marker; Next does nothing here.
/// </summary>
public class StoryBoardClip : MonoBehaviour {

	public int Step;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Next(){

	}
}
