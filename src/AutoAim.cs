/*
 * Keeps a list of enemies inside this trigger, storing each Enemy-tagged collider's parent
 * transform once and removing it on exit by matching the parent's name.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoAim : MonoBehaviour {
    public List<Transform> EnemiesInRange = new List<Transform>();

    // Use this for initialization
    private void Start() { }

    private void OnTriggerEnter(Collider Coll) {
        // Enemy colliders are expected to have a parent; the Contains check keeps one entry per
        // parent even when it has several colliders.
        if (Coll.gameObject.tag == "Enemy" && !EnemiesInRange.Contains(Coll.gameObject.transform.parent.transform)) {
            EnemiesInRange.Add(Coll.gameObject.transform.parent.transform);
        }
    }

    private void OnTriggerStay(Collider Coll) { }

    private void OnTriggerExit(Collider Coll) {
        if (Coll.gameObject.tag == "Enemy")
            for (var i = 0; i < EnemiesInRange.Count; i++)
                if (Coll.gameObject.transform.parent.name == EnemiesInRange[i].name) {
                    EnemiesInRange.Remove(Coll.gameObject.transform.parent.transform);
                }
    }
}
