/*
 * Drives a door's Animator bools and sounds for opening in either direction and for closing, and
 * ties its lock state to navigation obstacles. Anim and AudSou are fetched in Start, so calls made
 * before then act as if both are missing.
 */
using UnityEngine;

public class DoorSystem : MonoBehaviour {
    private Animator Anim;
    private AudioSource AudSou;
    public bool Lock;

    public AudioClip DoorOpenClip, DoorCloseClip, DoorLocked;

    public myDoors DoorType;
    public Transform centerPoint;

    public enum myDoors {
        Single,
        Double
    }

    // Use this for initialization
    private void Start() {
        Anim = GetComponent<Animator>();
        AudSou = GetComponent<AudioSource>();
    }

    public Transform getCenterPointOfDoor() {
        return centerPoint;
    }

    public void setDoor(bool isLock) {
        Lock = isLock;

        // Walks this object and all its descendants, inactive ones included; locking enables and
        // carves each NavMeshObstacle so agents route around the door, and unlocking removes them.
        var Navs = gameObject.GetComponentsInChildren<Transform>(true);

        foreach (var a in Navs) {
            if (a.gameObject.GetComponent<NavMeshObstacle>()) {
                a.gameObject.GetComponent<NavMeshObstacle>().enabled = Lock;
                a.gameObject.GetComponent<NavMeshObstacle>().carving = Lock;
            }
        }
    }

    public void OpenDoor() {
        // An unlocked door replays the open sound even if it is already open; a locked door, or
        // one without an Animator, plays the locked sound instead.
        if (Anim != null && !Lock) {
            if (!Anim.GetBool("OpenDoor")) {
                Anim.SetBool("OpenDoor", true);
            }

            if (AudSou != null) {
                AudSou.Stop();
                AudSou.clip = DoorOpenClip;
                AudSou.Play();
            }
        } else {
            if (AudSou != null) {
                AudSou.Stop();
                AudSou.clip = DoorLocked;
                AudSou.Play();
            }
        }
    }

    public void OpenDoorOpposit() {
        // An opposite door that is already open plays no sound; only a locked one (or one
        // without an Animator) plays the locked sound.
        if (Anim != null && !Anim.GetBool("OpenDoorOpposit") && !Lock) {
            Anim.SetBool("OpenDoorOpposit", true);
            if (AudSou != null) {
                AudSou.Stop();
                AudSou.clip = DoorOpenClip;
                AudSou.Play();
            }
        } else if (Anim == null || Lock) {
            if (AudSou != null) {
                AudSou.Stop();
                AudSou.clip = DoorLocked;
                AudSou.Play();
            }
        }
    }

    public void CloseDoor() {
        // Closing does something only when the door is open through this bool and unlocked;
        // otherwise it stays silent, so a locked open door cannot be closed.
        if (Anim != null && Anim.GetBool("OpenDoor") && !Lock) {
            Anim.SetBool("OpenDoor", false);
            if (AudSou != null) {
                AudSou.Stop();
                AudSou.clip = DoorCloseClip;
                AudSou.Play();
            }
        }
    }

    public void CloseDoorOpposit() {
        // Mirrors CloseDoor for the opposite-direction bool, which is tracked separately from
        // OpenDoor.
        if (Anim != null && Anim.GetBool("OpenDoorOpposit") && !Lock) {
            Anim.SetBool("OpenDoorOpposit", false);
            if (AudSou != null) {
                AudSou.Stop();
                AudSou.clip = DoorCloseClip;
                AudSou.Play();
            }
        }
    }
}
