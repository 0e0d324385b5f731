using UnityEngine;

/// <summary>
/// The MAP Arrow is a normal UI arrow the MiniMap applys when rotating the arrow.
/// The arrow's Overlay Mode must be set to ScreenSpace_Camera.
/// The Sprite Mode is set to 'Simple'
/// </summary>
[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{
    private RectTransform _arrowRect;
    public RectTransform ArrowRect
    {
        get
        {
            // Cached lazily. If no RectTransform is present, an error is logged and null is
            // returned.
            if (!_arrowRect)
            {
                // When referenced the first time, assign.
                _arrowRect = GetComponent<RectTransform>();
                if (!_arrowRect)
                {
                    Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
                }
            }
            return _arrowRect;
        }
    }

    /// <summary>
    /// The rotate function is called by the MapIndicator script to apply the MapArrow rotation
    /// </summary>
    public void rotate(Quaternion quat)
    {
        // Sets the world rotation, not the local one, so the parent's rotation does not add to it.
        ArrowRect.rotation = quat;
    }
}
