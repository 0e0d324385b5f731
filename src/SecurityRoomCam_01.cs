/*
 * Drives a scripted security-room scene. Start shows and hides the listed objects, switches off
 * the main UI camera, its listener and its audio, makes the fader opaque and loops the keyboard
 * clip. The public methods are not called within this class, and each advances the scene:
 * distortion, chair move with the enemy reveal, anger, walk-out and Next. Update reads two flags
 * those methods set, canChairMove and canFade, to ease the chair and the fader every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;
public class SecurityRoomCam_01 : MonoBehaviour {
    public CanvasGroup fader;

  

    public GameObject[] ActiveObj;

    public GameObject[] DeactiveObj;

    public GameObject Chair;

    public GameObject LED_1;
    public GameObject LED_2;
    public GameObject LED_3;
    public GameObject ChairPos;
    private bool canChairMove = false;

    private bool canFade = false;
    public Camera MainCameraUI;
    public AudioSource MainAudioSource;


    public AudioClip KeyBoard;

    public AudioClip ScreenDistortion;

    public AudioClip chairMove;
    public AudioClip PunchClip;
    public Animator AngryAgentAnim;
    public GameObject EnmyAtack;
    public GameObject NextStep;
    private void DisableMainSystem()
    {
        MainCameraUI.enabled = false;
        // Assumes the camera's object has an AudioListener; a missing one makes this line throw.
        MainCameraUI.gameObject.GetComponent<AudioListener>().enabled = false;
        MainAudioSource.Stop();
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

        DisableMainSystem();
        fader.alpha = 1f;
        canFade = false;
        GetComponent<AudioSource>().clip = KeyBoard;
        GetComponent<AudioSource>().Play();
        // Loop is set after Play, and it still affects the clip already playing.
        GetComponent<AudioSource>().loop = true;
    }
   public void ScreenDisortion()
    {
        GetComponent<AudioSource>().PlayOneShot(ScreenDistortion);
        LED_2.SetActive(true);
        LED_1.SetActive(false);
    }
    void Update()
    {
        if(canChairMove)
        Chair.transform.position = Vector3.Lerp(Chair.transform.position, ChairPos.transform.position, Time.deltaTime);

        if (canFade)
        {
            // With canFade false from Start, alpha eases from 1 toward 0; AgentAnrgyWalkOut flips
            // it back toward 1.
            fader.alpha = Mathf.Lerp(fader.alpha, 1,Time.deltaTime);
        }
        else
        {
            fader.alpha = Mathf.Lerp(fader.alpha, 0, Time.deltaTime);
        }
    }
    public void LookArroud()
    {
        GetComponent<AudioSource>().PlayOneShot(chairMove);
        // The keyboard loop ends after its current pass; PlayOneShot clips are not affected by
        // loop.
        GetComponent<AudioSource>().loop = false;
        canChairMove = true;
  
        EnemyAttackShow();
       
        AngryAgentAnim.SetTrigger("LookAround");
    }
    void EnemyAttackShow()
    {
        LED_3.SetActive(true);
        EnmyAtack.SetActive(true);
    }
    public void PlayAnngryVoice()
    {
        GetComponent<AudioSource>().PlayOneShot(PunchClip);
    }
    public void AgentAnrgy()
    {
        // The chair stops wherever it is, even if it has not reached ChairPos.
        canChairMove = false;
        LED_2.SetActive(true);
        LED_1.SetActive(true);
        AngryAgentAnim.SetTrigger("Anger");
    }
    public void AgentAnrgyWalkOut()
    {
        canFade = true;
        LED_3.SetActive(true);
        // Replaces the agent's local rotation with a half turn about Y before the Run trigger
        // fires.
        AngryAgentAnim.gameObject.transform.localRotation = Quaternion.Euler(0, -180, 0);
        AngryAgentAnim.SetTrigger("Run");
    }
    public void Next()
    {
        NextStep.SetActive(true);
        // Invoke finds the method by name string, so renaming myObj silently breaks this
        // two-second deactivation.
        Invoke("myObj", 2);
    }
    void myObj()
    {
        gameObject.SetActive(false);
    }
}
