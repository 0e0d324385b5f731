using UnityEngine;

/// <summary>
/// The InnerMap is a bounding circle around the minimap center. Objects
/// located outside this bounding circle will be drawn at its edges. 
/// Use the RectTransform's 'scale' - tween to zoom in and out of the map. 
/// (But as e.g. with a camera, the smaller the scale value, the larger the 
/// area displayed on the MinimapDisplay.
/// (Although confusing, mathematical this makes sense.)
/// </summary>
[RequireComponent(typeof(UnityEngine.UI.Image))]
[AddComponentMenu("MiniMap/Inner map")]
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect;
    /// <summary>
    /// Cached on first access.
    /// </summary>
    public RectTransform InnerMapRect
    {
        get
        {
            if (!_innerMapRect)
            {
                // When referenced the first time, assign.
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }

    /// <summary>
    /// Retrieve the world units covered by the inner radar from the Image's RectTransform.
    /// </summary>
    public float getMapRadius()
    {
        Vector3[] corners = new Vector3[4];
        // GetLocalCorners gives corners relative to the pivot, starting bottom-left. The radius is
        // the smaller absolute coordinate of that corner: a 200×100 rect with a centred pivot
        // gives (-100, -50), so 50.
        InnerMapRect.GetLocalCorners(corners);
        float radius;
        if (Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
        {
            // The Viewing Area's corners are represented in local coordinates which equals 
            // world units (when the scale is the default 1, which it technically always is. 
            // The radar zoom is achieved by changing the scale of the RawImage's RectTransform).
            radius = Mathf.Abs(corners[0].x);
        }
        else
        {
            radius = Mathf.Abs(corners[0].y);
        }
        return radius;
    }
}
