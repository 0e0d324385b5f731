/*
 * Relays trigger contacts to doors and to a Gangster controller. A door is opened or closed on the
 * side found from the z sign of the direction to its center. Contact with an object tagged
 * "FighterPlayer" calls hitMe on entry, hitBat on every stay frame and followMe on exit.
 */
using UnityEngine;

public class EnemyDetections : MonoBehaviour {

    public Gangster controller;
    /// <summary>
    /// Kept from the last door entry so that exit closes the same side that was opened.
    /// </summary>
    Vector3 dir=Vector3.zero;

    private void OnTriggerEnter(Collider Coll)
    {
        if(Coll.gameObject.GetComponent<DoorSystem>())
        {
                dir = (Coll.gameObject.GetComponent<DoorSystem>().getCenterPointOfDoor().position - transform.position).normalized;
            // Drawn with infinite duration, so each door entry leaves a permanent line in the
            // scene view.
            Debug.DrawLine(transform.position, transform.position + (dir*3.0f), Color.red, Mathf.Infinity);
            // Positive world z toward the door center picks the opposite-side opening.
            if (dir.z > 0)
            {


               Coll.gameObject.GetComponent<DoorSystem>().OpenDoorOpposit();
            }
            else
            {
                Coll.gameObject.GetComponent<DoorSystem>().OpenDoor();
            }
        }
        if(controller!=null && Coll.gameObject.tag=="FighterPlayer")
        {
            controller.hitMe();
        }
    }

    private void OnTriggerStay(Collider Coll)
    {
        if (controller != null && Coll.gameObject.tag == "FighterPlayer")
        {
            // Fires every physics step while the player remains inside the trigger.
            controller.hitBat();
        }
    }


    private void OnTriggerExit(Collider Coll)
    {
        if (Coll.gameObject.GetComponent<DoorSystem>())
        {
            if (dir.z > 0)
            {
                Coll.gameObject.GetComponent<DoorSystem>().CloseDoorOpposit();
            }
            else
            {
                Coll.gameObject.GetComponent<DoorSystem>().CloseDoor();
            }
        }
        if (controller != null && Coll.gameObject.tag == "FighterPlayer")
        {
            controller.followMe();
        }
    }


}
