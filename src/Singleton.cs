using UnityEngine;

/// <summary>
/// A MonoBehaviour of which there is one: Instance is the scene's T, or a new object holding a T
/// when the scene has none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	static T _instance;

	public static T Instance {
		get {
			// A destroyed instance compares equal to null, so a new scene finds its own.
			if (_instance == null) {
				_instance = FindObjectOfType<T> ();

				if (_instance == null) {
					GameObject obj = new GameObject (typeof(T).Name);
					_instance = obj.AddComponent<T> ();
				}
			}
			return _instance;
		}
	}
}
