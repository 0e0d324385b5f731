/*
 * Shows which item was just collected: setTogglerForDrops ticks the matching toggle, tells
 * LevelProperties a drop is active and fires the panel's open/close animation, while OpenList
 * flips an Open flag on the same Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionsDropOuts : MonoBehaviour {
    public Animator Anim;
    private bool isOpen;
    public Toggle Key_Tgl, Code_Tgl, Mobile_Tgl, Remote_Tgl;
    private LevelProperties Level;
    public string NameOfCollectedThing = string.Empty;

    public string getCollectedThingName() {
        return NameOfCollectedThing;
    }

    // Use this for initialization
    private void Start() {
        OffAll();
    }

    public void setTogglerForDrops(string name, bool value) {
        Anim.Rebind();
        NameOfCollectedThing = name;
        Level = FindObjectOfType<LevelProperties>();

        // Names that match nothing set no toggle, but the level flag and the animation trigger
        // still run; Laptop and File map to Mobile_Tgl and Remote_Tgl.
        if (name.Equals("Key")) {
            Key_Tgl.isOn = value;
        } else if (name.Equals("Code")) {
            Code_Tgl.isOn = value;
        } else if (name.Equals("Laptop")) {
            Mobile_Tgl.isOn = value;
        } else if (name.Equals("File")) {
            Remote_Tgl.isOn = value;
        }

        Level.setActiveDroping(true);
        Anim.SetTrigger("OpenClose");
    }

    private void OffAll() {
        Key_Tgl.isOn = false;
        Code_Tgl.isOn = false;
        Mobile_Tgl.isOn = false;
        Remote_Tgl.isOn = false;
        Anim.Rebind();
    }

    public void OpenList() {
        isOpen = !isOpen;
        if (Anim) {
            Anim.SetBool("Open", isOpen);
        }
    }
}
