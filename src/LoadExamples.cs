/*
 * Exposes LoadExample, whose body is empty, so calls have no effect.
 */
using UnityEngine;

public class LoadExamples : MonoBehaviour {

	public void LoadExample(string level){
	}
}
