/*
 * Places cameraTransform relative to cameraLookAt each LateUpdate, in one of two modes that
 * LockCamera switches between. Follow trails the target's yaw and height with damping, while
 * SmoothFollow takes its rotation from the DragHandeler pointer applied on top of the camera's
 * starting local rotation. In both modes, a linecast from the target to the wanted spot pulls the
 * camera in when something blocks it, and followOffset is added last.
 */
using UnityEngine;

public class CameraHandler : MonoBehaviour {
    public enum CameraMode {
        Follow,
        SmoothFollow
    }

    public CameraMode cameraMode = CameraMode.Follow;

    public bool enableCamera = true;
    public Transform cameraLookAt;
    public Transform cameraTransform;

    public float followHeight;
    public float followDistance;
    public bool enableWallDetection = true;
    public LayerMask wallLayer = 0;

    public float followRotationDamping = 1f;
    public float followHeightDamping = 1f;

    public bool autoLinkTagCam = true;
    public string autoCamTag = string.Empty;
    public string camTargetTag = string.Empty;

    private Quaternion originalRotation;

    public Vector3 followOffset = Vector3.zero;

    public DragHandeler myPointer;

    public PlayerInputCtrl PlayerInput;

    /// <summary>
    /// Order matters: the pointer and input are found before LockCamera uses them, and the starting
    /// rotation is captured before any mode moves the camera. Because the mode is forced to
    /// SmoothFollow first, the LockCamera call below switches it to Follow with no offset.
    /// </summary>
    private void Start() {
        cameraMode = CameraMode.SmoothFollow;
        setCamera();
        myPointer = FindObjectOfType<DragHandeler>();
        PlayerInput = FindObjectOfType<PlayerInputCtrl>();
        originalRotation = cameraTransform.localRotation;
        LockCamera();
        myPointer.StartTracking(true);
    }

    private void LateUpdate() {
        if (!enableCamera) return;

        // Missing references are searched for by tag again every frame while autoLinkTagCam is on.
        if (autoLinkTagCam && cameraTransform == null) {
            var go = GameObject.FindGameObjectWithTag(autoCamTag);
            if (go) {
                cameraTransform = go.transform;
            }
        }

        if (autoLinkTagCam && cameraLookAt == null) {
            var go = GameObject.FindGameObjectWithTag(camTargetTag);
            if (go) {
                cameraLookAt = go.transform;
            }
        }

        if (cameraLookAt != null) {
            switch (cameraMode) {
                case CameraMode.Follow:
                    CameraFollow();
                    break;

                case CameraMode.SmoothFollow:
                    CameraSmoothFollow();
                    break;
            }
        }
    }

    /// <summary>
    /// Toggles the mode; each branch also sets the pointer's vertical limits, whether player
    /// rotation is taken, and the offset.
    /// </summary>
    public void LockCamera() {
        if (cameraMode == CameraMode.Follow) {
            cameraMode = CameraMode.SmoothFollow;
            PlayerInput.TakePalyerRotaiton(true);
            myPointer.minimumY = -10f;
            myPointer.maximumY = 25f;
            followOffset = new Vector3(0, 0.5f, 0); // Camera Over the Players Head
            enableWallDetection = true;
        } else {
            PlayerInput.TakePalyerRotaiton(false);
            cameraMode = CameraMode.Follow;
            enableWallDetection = true;
            myPointer.minimumY = -20f;
            myPointer.maximumY = 20f;
            followOffset = new Vector3(0, 0f, 0);
        }
    }

    private void setCamera() {
    }

    protected void CameraFollow() {
        if (!cameraTransform || !cameraLookAt) {
            return;
        }

        var wantedRotationAngle = cameraLookAt.eulerAngles.y;
        var wantedHeight = cameraLookAt.position.y + followHeight;

        var currentAngle = cameraTransform.eulerAngles.y;
        var currentHeight = cameraTransform.position.y;

        // Each frame closes a share of the gap equal to damping times deltaTime: with damping 1 at
        // 0.02 s per frame, that is 2% of the remaining distance.
        currentAngle = Mathf.LerpAngle(currentAngle, wantedRotationAngle, followRotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, followHeightDamping * Time.deltaTime);

        var currentRotation = Quaternion.Euler(0, currentAngle, 0);

        var pos = cameraLookAt.position;
        // Puts the camera followDistance behind the target along the eased yaw; yaw 0 and distance
        // 5 place it 5 units toward negative z.
        pos -= currentRotation * Vector3.forward * followDistance;
        pos = new Vector3(pos.x,
            currentHeight,
            pos.z);

        if (enableWallDetection) {
            RaycastHit wallHit;
            if (Physics.Linecast(cameraLookAt.position,
                pos, out wallHit, 1 << LayerMask.NameToLayer("Sady"))) {
                pos = new Vector3(wallHit.point.x, currentHeight, wallHit.point.z);
            }
        }

        cameraTransform.position = pos + followOffset;

        cameraTransform.LookAt(cameraLookAt);
    }

    protected void CameraSmoothFollow() {
        if (!cameraTransform || !cameraLookAt) {
            return;
        }

        // The pointer's X and Y rotations are applied after the stored starting rotation, so drag
        // input rotates relative to it.
        cameraTransform.localRotation = originalRotation * myPointer.getRotX() * myPointer.getRotY();
        var wantedHeight = cameraLookAt.position.y + followHeight;

        var currentHeight = cameraTransform.position.y;

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, followHeightDamping * Time.deltaTime);

        var pos = cameraLookAt.position;
        pos -= cameraTransform.localRotation * Vector3.forward * followDistance;

        if (enableWallDetection) {
            RaycastHit wallHit;
            if (Physics.Linecast(cameraLookAt.position,
                pos, out wallHit, wallLayer)) {
                // The eased height is used only on a hit; otherwise the camera keeps the height of
                // the rotated offset.
                pos = new Vector3(wallHit.point.x, currentHeight, wallHit.point.z);
            }
        }

        cameraTransform.position = pos + followOffset;

        cameraTransform.LookAt(cameraLookAt);
    }
}
