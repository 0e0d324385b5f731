/*
 * Runs an ending cutscene. It starts with the fader fully opaque and plays an opening line, and
 * Update then eases the fader toward clear, or toward opaque once EndOfSeason sets canFade.
 * HitEnemy sets the animator triggers in a timed chain: the officer recovers 1 s later and the gun
 * hides 5 s after that. EndOfSeason waits 2 s, adds this level's play time to the saved "Timer"
 * preference and spawns a loading object aimed at the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndingAnimation : MonoBehaviour {

    public Animator Hostage, Enemy, Officer;

    private bool canFade;
    public CanvasGroup fader;

    public GameObject GunHide, CanvasObj,LoadingObj;
    public float speedOfade = 1;

    public AudioClip JumpUp, Jumping, FireSound, DieEnmy;

    public AudioClip agent_dialogue_1, Thanks, agent_dialogue_2_welcome;

    public AudioSource BossAudio;
    public AudioClip Dialogue_1;



    /// <summary>
    /// Invoke looks methods up by name string, so renaming recoverOfficer or gunHiding silently
    /// breaks the chain.
    /// </summary>
    public void HitEnemy()
    {
        Enemy.SetTrigger("Dead");
        Hostage.SetTrigger("Recovered");
        Invoke("recoverOfficer", 1.0f);
    }


    // Use this for initialization
    void Start () {

        fader.alpha = 1;
        GetComponent<AudioSource>().PlayOneShot(Dialogue_1);

    }	

	/// <summary>
	/// Each public sound method plays one clip as a one-shot on this object's AudioSource, so the
	/// clips can overlap.
	/// </summary>
	public void JumpUpsound()
	{
		GetComponent<AudioSource>().PlayOneShot(JumpUp);
	}
	public void StopCrying()
	{
		BossAudio.Stop ();
	}	
	public void AgentDialog_1()
	{
		GetComponent<AudioSource>().PlayOneShot(agent_dialogue_1);
	}	
	public void AgentDialog_2()
	{
		GetComponent<AudioSource>().PlayOneShot(agent_dialogue_2_welcome);
	}
	public void BossThanks()
	{
		GetComponent<AudioSource>().PlayOneShot(Thanks);
	}
	public void Jumpsound()
	{
		GetComponent<AudioSource>().PlayOneShot(Jumping);
	}
	public void BurstSound()
	{
		GetComponent<AudioSource>().PlayOneShot(FireSound);
	}	
	public void DieEnmeySound()
	{
		GetComponent<AudioSource>().PlayOneShot(DieEnmy);
	}
	// Update is called once per frame
	void Update () {

        if (canFade)
        {
            // Lerp by a frame-scaled fraction approaches the target gradually. At speed 1 and 60
            // fps each frame closes about 1.7% of the remaining gap.
            fader.alpha = Mathf.Lerp(fader.alpha, 1.0f, Time.deltaTime * speedOfade);
        }
        else
        {
            fader.alpha = Mathf.Lerp(fader.alpha, 0.0f, Time.deltaTime * speedOfade);
        }

    }	
	public void EndOfSeason(){
		
			canFade = true;
			Invoke ("GoBack", 2.0f);
	}
	
    private void GoBack()
    {
        GameObject load = Instantiate(LoadingObj);
        load.name = "Loading...";
        // The play time adds up across levels in the stored total rather than replacing it.
        PlayerPrefs.SetFloat("Timer", PlayerPrefs.GetFloat("Timer") + Time.timeSinceLevelLoad);
        load.GetComponent<Loading>().levelName("MainMenuZalrotro");
        // Passing false keeps the loading object's local layout instead of its world position.
        load.gameObject.transform.SetParent(CanvasObj.transform, false);
    }

    private void recoverOfficer()
    {
        Officer.SetTrigger("Recovered");
        Invoke("gunHiding", 5.0f);
    }

    private void gunHiding()
    {
        GunHide.SetActive(false);
    }

}
