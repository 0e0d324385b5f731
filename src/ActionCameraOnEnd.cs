/*
 * Plays a slow-motion shot: _startAction hides the tagged main camera and shows ActionCamera in
 * its place, then FixedUpdate lowers Time.timeScale while moving ActionCamera toward points[index]
 * and aiming it at target. The shot ends on its own after a real-time span, and resetCamera, which
 * only works after _startAction has stored cameraObj, brings the main camera back.
 */
using UnityEngine;

public class ActionCameraOnEnd : MonoBehaviour {
    public bool StartAction;
    public bool isGameOver;
    public float speedOfCameraMove = 10f;
    public float desiredActionTime = 2f; // Measured by Seconds
    public float desiredTimeScale = 0.2f;
    public Transform[] points;
    public Transform target;
    public GameObject ActionCamera;
    public int index;
    public bool RandomizeAction;
    public float gameTimeActual;
    public float actionStartTime;
    public float differenceOfTime;

    private GameObject cameraObj;
    public bool isReached;
    // Use this for initialization
    void Start() {
        if (RandomizeAction) {
            // Random.Range with ints excludes the upper bound, so index falls in 0 to
            // points.Length - 1.
            index = Random.Range(0, points.Length);
        }

        Time.timeScale = 1;
    }

    public void _startAction(string _typeOfAction) {
        transform.parent = null;
        StartAction = true;
        if (_typeOfAction.Equals("GameOver")) {
            isGameOver = true;
        } else if (_typeOfAction.Equals("GameUp")) {
            isGameOver = false;
        }

        cameraObj = GameObject.FindGameObjectWithTag("MainCamera");
        ActionCamera.transform.position = cameraObj.transform.position;
        ActionCamera.SetActive(true);

        speedOfCameraMove = .5f;

        actionStartTime = Time.realtimeSinceStartup;
        cameraObj.SetActive(false);
    }

    public void resetCamera() {
        StartAction = false;
        Time.timeScale = 1;
        ActionCamera.SetActive(false);
        cameraObj.SetActive(true);
    }

    private void FixedUpdate() {
        if (!StartAction) return;
        gameTimeActual = Time.realtimeSinceStartup;
        differenceOfTime = gameTimeActual - actionStartTime;
        if (target) {
            ActionCamera.transform.LookAt(target);
        }

        if (Time.timeScale > desiredTimeScale) {
            // Inside FixedUpdate deltaTime is the fixed step, so at scale 1 the scale drops by
            // 0.01 per step.
            Time.timeScale -= Time.deltaTime / 2;
        }

        if (ActionCamera.transform.position.x != points[index].position.x) {
            ActionCamera.transform.position = Vector3.MoveTowards(ActionCamera.transform.position,
                points[index].position, speedOfCameraMove * Time.timeScale);
        }

        // Real time is used because the scaled clock is slowed; with desiredActionTime 2 the shot
        // ends 4 real seconds after start, and the main camera stays hidden until resetCamera.
        if (differenceOfTime >= desiredActionTime + 2f) {
            StartAction = false;
            Time.timeScale = 1;
        }

        // Keeps physics steps matched to the slowed clock: at scale 0.2 the step becomes 0.004
        // seconds.
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }
}
