/*
 * Turns pointer drags into yaw and pitch angles for other scripts to read, and only while
 * StartTracking(true) is in effect. OnBeginDrag records where the drag started. Each OnDrag call
 * then adds an amount scaled by the pointer's offset from that start to the running angles. It
 * clamps them and rebuilds the two quaternions that the getters return. Because the offset is
 * measured from the drag start rather than the previous frame, the angles keep turning while the
 * pointer is held still away from its start point, at a speed proportional to that distance.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class DragHandeler : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    private GameObject m_DraggingIcon;
    private RectTransform m_DraggingPlane;
    public bool dragOnSurfaces = true;

    public Vector2 StartPosition = Vector2.zero;
    public Vector2 CurrentPosition = Vector2.zero;
    public Vector2 DeltaDrag = Vector2.zero;

    public Text PointerPosInfo, DragBegin, DragEnd, Draging;

    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;
    Quaternion _rotationX;
    Quaternion _rotationY;
    float rotationX;
    float rotationY;
    float rotationXtemp;
    float rotationYtemp;
    public float sensitivityX = 1F;
    public float sensitivityY = 1F;
    bool tracking;
    /// <summary>
    /// Multiplies the vertical drag, so -1 inverts pitch.
    /// </summary>
    public int dir = 1;
    public void StartTracking(bool v) 
    {
        tracking = v;
    }
    
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!tracking)
            return;

        var canvas = FindInParents<Canvas>(gameObject);

        if (canvas == null)
        {
            return;
        }
       

        if (dragOnSurfaces)
            m_DraggingPlane = transform as RectTransform;
        else
            m_DraggingPlane = canvas.transform as RectTransform;
        
        
        // The start point stays fixed for the whole drag, and every later delta is taken from it.
        StartPosition = eventData.position;
        CurrentPosition = StartPosition;

    }

    public void OnDrag(PointerEventData data)
    {
        
        if (!tracking)
            return;

        this.CurrentPosition = data.position;
        DeltaDrag = CurrentPosition - StartPosition;

        // rotationXtemp holds last frame's angle, so this accumulates. For example, temp 10,
        // offset 100 px, sensitivity 1 and deltaTime 0.02 gives 12.
        rotationX = rotationXtemp + DeltaDrag.x * sensitivityX * Time.deltaTime;
        rotationY = rotationYtemp +dir* DeltaDrag.y * sensitivityY * Time.deltaTime;

        // A full turn in either direction snaps yaw back to zero. For example, 350 plus 12 gives
        // 362, which becomes 0.
        if (rotationX >= 360)
        {
            rotationX = 0;
            rotationXtemp = 0;
        }
        if (rotationX <= -360)
        {
            rotationX = 0;
            rotationXtemp = 0;
        }
        rotationX = ClampAngle(rotationX, minimumX, maximumX);
        rotationY = ClampAngle(rotationY, minimumY, maximumY);
        // Saved clamped values are the base for the next frame, so pitch cannot build up past its
        // limits.
        rotationXtemp = rotationX;
        rotationYtemp = rotationY;
        _rotationX = Quaternion.AngleAxis(rotationX, Vector3.up);
        _rotationY = Quaternion.AngleAxis(rotationY, Vector3.left);

    }

    public Quaternion getRotX()
    {
        return (_rotationX);
    }

    public void reset()
    {
        DeltaDrag = Vector2.zero;
        // A unit quaternion times its own inverse is identity, so yaw is cleared while pitch is
        // kept.
        _rotationX *= Quaternion.Inverse(_rotationX);
        rotationXtemp =rotationX= 0;
    }

    public void setRotX(Quaternion rot)
    {
        // Only the quaternion changes. The float yaw and its running base are left as they were,
        // so the next OnDrag rebuilds _rotationX from them.
        _rotationX = _rotationX*Quaternion.Inverse(rot);
    }

    public Quaternion getRotY()
    {
        return (_rotationY);
    }
    public float getRotX_()
    {
        return (rotationX);
    }
    public float getRotY_()
    {
        return (rotationY);
    }

    /// <summary>
    /// Shifts the angle by at most one full turn, then limits it to [min, max]. For example, a
    /// pitch of 75 with the default limits becomes 60.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
       if (angle > 360f)
            angle -= 360f;
        return Mathf.Clamp(angle, min, max);
    }
    /// <summary>
    /// Checks the object itself first, then each ancestor in turn, and returns null if none has a
    /// T.
    /// </summary>
    static public T FindInParents<T>(GameObject go) where T : Component
    {

        if (go == null) return null;
        var comp = go.GetComponent<T>();

        if (comp != null)
            return comp;

        Transform t = go.transform.parent;
        while (t != null && comp == null)
        {
            comp = t.gameObject.GetComponent<T>();
            t = t.parent;
            
        }
        return comp;
    }
}
