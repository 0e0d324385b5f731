/*
 * Runs a short timed scene. Start shows and hides the listed objects, makes the fader opaque, then
 * schedules sounds at 1 s and EndUp at 8 s. Update eases the fader toward 0 until EndUp sets
 * canFade, then toward 1. NextStep appears at 10 s.
 */
using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;
public class SecurityRoomCam_02 : MonoBehaviour {

    public CanvasGroup fader;
    private bool canFade = false;
    public GameObject[] ActiveObj;

    public GameObject[] DeactiveObj;

    public AudioClip LetsDoThis;
    public AudioClip GunReload;
    public GameObject NextStep;
    public void GunreloadSound()
    {
        GetComponent<AudioSource>().PlayOneShot(GunReload);
        // Both clips start together and overlap, since PlayOneShot does not cut off a clip already
        // playing.
        LetsDoTHisSound();
    }
    public void LetsDoTHisSound()
    {
        GetComponent<AudioSource>().PlayOneShot(LetsDoThis);
    }
        void Start () {
        for (int i = 0; i < ActiveObj.Length; i++)
        {
            ActiveObj[i].SetActive(true);
        }
        for (int i = 0; i < DeactiveObj.Length; i++)
        {
            DeactiveObj[i].SetActive(false);
        }
        canFade = false;
        fader.alpha = 1f;
        Invoke("GunreloadSound", 1);
        // The method names are strings, so renaming GunreloadSound or EndUp silently drops the
        // call.
        Invoke("EndUp", 8);
    }

    // Update is called once per frame
    void Update () {
		if(canFade)
        {
            // The doubled rate closes about 1/30 of the gap per frame at 60 fps, twice as fast as
            // SecurityRoomCam_01.
            fader.alpha = Mathf.Lerp(fader.alpha, 1, Time.deltaTime*2);
        }
        else
        {
            fader.alpha = Mathf.Lerp(fader.alpha, 0, Time.deltaTime * 2);
        }
	}
    public void EndUp()
    {
        canFade = true;
        Invoke("OpenNextStep", 2);
    }
   void OpenNextStep()
    {
        NextStep.SetActive(true);
    }
}
