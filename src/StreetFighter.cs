/*
 * An enemy built on Terrorist that can gather ActionPoint components from a container object, and
 * that finds its Target by tag when none is set.
 */
using UnityEngine;
using System.Collections.Generic;
public class StreetFighter : Terrorist {

	public bool canGetPoints=false;
	public GameObject pointsCollection;
	public List<ActionPoint> ActionPoints=new List<ActionPoint>();

	// Use this for initialization
	void Start () {

		base.Start ();
		if (canGetPoints) {
			ActionPoints.Clear ();
			// Only direct children of pointsCollection are scanned; the list is cleared first and
			// duplicates are skipped.
			foreach (Transform T in pointsCollection.transform) {
				ActionPoint aPoint = T.GetComponent<ActionPoint> ();
				if (aPoint != null) {
					if (!ActionPoints.Contains (aPoint)) {
						ActionPoints.Add (aPoint);
					}
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// An empty TargetTag skips the lookup, which repeats every frame while Target is unset.
		if (Target == null && !TargetTag.Equals (string.Empty)) {
			Target = GameObject.FindGameObjectWithTag (TargetTag);
		}
	}

	public override void idleState(){
		base.idleState ();
	}
}
