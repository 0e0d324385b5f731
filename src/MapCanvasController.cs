using UnityEngine;

/// <summary>
/// The minimap canvas: once a player is set, its arrow turns with the player's heading.
/// </summary>
[AddComponentMenu("MiniMap/Map canvas controller")]
public class MapCanvasController : MonoBehaviour {

	public MapArrow arrow;

	Transform player;

	public void setPlayer(Transform _player){
		player = _player;
	}

	void LateUpdate () {
		// A destroyed player compares equal to null, so the arrow stops when the fighter leaves.
		if (player != null && arrow != null) {
			arrow.rotate (Quaternion.Euler (0, 0, -player.eulerAngles.y));
		}
	}
}
