// Stand-in for EasyTouch: no touch input; the host raises taps, and the settings are kept.
using System.Collections.Generic;
using UnityEngine;

namespace HedgehogTeam.EasyTouch {

	public static class EasyTouch {

		public delegate void SimpleTapHandler (Gesture gesture);
		public delegate void TouchStartHandler (Gesture gesture);

		public static event SimpleTapHandler On_SimpleTap;
		public static event TouchStartHandler On_TouchStart;

		static readonly List<Camera> cameras = new List<Camera> ();
		static LayerMask pickableLayer3D = 1;

		public static IReadOnlyList<Camera> Cameras { get { return cameras; } }
		public static bool AutoSelect { get; private set; } = true;
		public static bool AutoUpdatePickedObject { get; private set; } = true;

		// For the host: a touch that starts and ends as a tap on picked (null for empty space).
		public static void Tap (GameObject picked, Vector3 position = default(Vector3)) {
			Debug.Log ("EasyTouch: tap on " + (picked != null ? picked.name : "nothing"));
			// Only touch-start and simple-tap are raised, with finger 0. Real EasyTouch also
			// raises touch-down and touch-up.
			Gesture gesture = new Gesture { pickedObject = picked, fingerIndex = 0, position = position };
			if (On_TouchStart != null)
				On_TouchStart (gesture);
			if (On_SimpleTap != null)
				On_SimpleTap (gesture);
		}

		public static void AddCamera (Camera cam, bool guiCamera) {
			Debug.Log ("EasyTouch: add camera " + (cam != null ? cam.name : "null"));
			if (!cameras.Contains (cam))
				cameras.Add (cam);
		}

		public static void RemoveCamera (Camera cam) {
			Debug.Log ("EasyTouch: remove camera " + (cam != null ? cam.name : "null"));
			cameras.Remove (cam);
		}

		public static void SetEnableAutoSelect (bool value) {
			Debug.Log ("EasyTouch: auto select " + value);
			AutoSelect = value;
		}

		public static void SetAutoUpdatePickedObject (bool value) {
			Debug.Log ("EasyTouch: auto update picked object " + value);
			AutoUpdatePickedObject = value;
		}

		public static LayerMask Get3DPickableLayer () {
			return pickableLayer3D;
		}

		public static void Set3DPickableLayer (LayerMask mask) {
			Debug.Log ("EasyTouch: 3D pickable layers " + mask.value);
			pickableLayer3D = mask;
		}
	}

	public class Gesture {
		public GameObject pickedObject;
		public int fingerIndex;
		public Vector3 position;

		public Vector3 GetTouchToWorldPoint (float z) {
			// The position is returned unchanged except for z. Real EasyTouch converts the screen
			// point through a camera.
			return new Vector3 (position.x, position.y, z);
		}
	}
}
