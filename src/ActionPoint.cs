/*
 * Data-only marker: each point stores an in-action from three options, an out-action from four,
 * and a TotalStayTime that defaults to 10.
 */
using UnityEngine;

public class ActionPoint : MonoBehaviour {
    public InActions TypeOfAction_IN;
    public OutActions TypeOfAction_OUT;

    public enum InActions {
        Crouch,
        Standing,
        Shooting
    }

    public enum OutActions {
        Crouching,
        Walking,
        Running,
        Roller_Running
    }

    public float TotalStayTime = 10;

    // Use this for initialization
    private void Start() { }
}
