using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Health bar over a fighter. It turns toward the camera it was given, or the main camera, after
/// each frame's movement.
/// </summary>
public class EnemyLocator : MonoBehaviour {

	public Image Bar;
	public GameObject BarRoot;
	public Camera MainCamera;

	void Start () {
		if (MainCamera == null) {
			MainCamera = Camera.main;
		}
	}

	void LateUpdate () {
		if (BarRoot != null && MainCamera != null) {
			// Same rotation as the camera, so the bar faces it square on.
			BarRoot.transform.rotation = MainCamera.transform.rotation;
		}
	}

	/// <summary>
	/// value is health as a fraction, 0 to 1.
	/// </summary>
	public void updateBarValue(float value){
		if (Bar != null) {
			Bar.fillAmount = Mathf.Clamp01 (value);
		}
	}

	public void DestroyHealthBar(){
		if (BarRoot != null) {
			Destroy (BarRoot);
		} else if (Bar != null) {
			Destroy (Bar.gameObject);
		}
	}

	public void changeMainCamera(Camera cam){
		MainCamera = cam;
	}
}
