/*
 * Drives a step-by-step tutorial overlay for both the main-menu practice and in-level gameplay,
 * and eases the game's time scale while steps are shown. Each UISteps entry names a real UI
 * element and its home parent. OpenStep moves that element under the step's overlay and pauses
 * GamePlayController, and Next or gotIt move it back and advance CurrentStepIndex. Awake reads
 * Tutorial_Practice or Tutorial_Gameplay from PlayerPrefs to decide whether the tutorial is
 * finished, and Update steers Time.timeScale and the physics step from the controller's pause flag
 * every frame.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Pairs a UI element with the parent it returns to after a tutorial step.
/// </summary>
[Serializable]
public class UIobject
{
	public GameObject itsParent;
    public GameObject itSelf;
}

/// <summary>
/// One tutorial step: its title and description, the element it highlights, its overlay, and
/// objects switched on or off when it opens.
/// </summary>
[Serializable]
public class UISteps{
	public string NameOfStep;
	public UIobject OrignalRefs;
	public GameObject TutorialRefs;
	public GameObject TutorialUIObj;
    public GameObject[] ActiveObj;
    public GameObject[] DisableObj;

	[TextArea]
	public string Description = string.Empty;
}

public class GamePlayTutorial : MonoBehaviour {

	public Text TitleOfStep;
	public Text DescriptionOfStep;
	public GameObject UI;

    /// <summary>
    /// Per-frame lerp factor for easing the time scale; three times this value is used when
    /// speeding back up.
    /// </summary>
    public float speedOfTime;
	/// <summary>
	/// Copy of the last time scale Update applied.
	/// </summary>
	public float ScaleOfTime;
	public int CurrentStepIndex;
	public int StartStepIndex;
	public int EndStepIndex;

	private string message = string.Empty;
	public UISteps[] TutorialSteps;
	public GameObject[] ActionButtons;
	private GamePlayController gpc;
	/// <summary>
	/// Once true, Update snaps the time scale to 0 or 1 instead of easing it.
	/// </summary>
	private bool isCompleted;

    public GameObject rewardPanel;

    public bool canSlowerDown;
	// Use this for initialization
	void Awake () {
		if (FindObjectOfType<GamePlayController>()){
			gpc = FindObjectOfType<GamePlayController>();
		}

		Scene currentScene = SceneManager.GetActiveScene ();
		// The main-menu scene hosts the practice tutorial. Any other scene uses the gameplay
		// tutorial, which showObjective starts through TutorialStatus.
		if (currentScene.name == "MainMenuZalrotro") {

			if(!PlayerPrefs.HasKey("Tutorial_Practice")){
				PlayerPrefs.SetString("Tutorial_Practice","NotDone");
			}
             
			if( PlayerPrefs.GetString("Tutorial_Practice") == "Done"){
				isCompleted = true;

                for (int i = 0; i < ActionButtons.Length; i++)
                {
                    ActionButtons[i].SetActive(false);
                }
			}else{
				isCompleted = false;
				// An unfinished practice tutorial opens its current step after one second.
				Invoke("OpenStep",1);
			}
		} else {

			if(!PlayerPrefs.HasKey("Tutorial_Gameplay")){
				PlayerPrefs.SetString("Tutorial_Gameplay","NotDone");
			}
			if(PlayerPrefs.GetString("Tutorial_Gameplay") == "Done"){
				isCompleted = true;
			}else{
				isCompleted = false;
			}
		}
	}
    public void Next()
    {
        // Stops any running TypeMessage so its text stops appearing once the step closes.
        StopAllCoroutines();
        canSlowerDown = false;
        TutorialSteps[CurrentStepIndex].TutorialRefs.SetActive(false);
        UI.SetActive(false);

        // Returns the highlighted element to its own parent before moving on.
        TutorialSteps[CurrentStepIndex].OrignalRefs.itSelf.transform.SetParent(TutorialSteps[CurrentStepIndex].OrignalRefs.itsParent.transform, false);

		// Only after steps 3 and 4 does the next step open by itself. The delayed Invoke runs
		// after the increment below, so OpenStep shows the following step.
		if (CurrentStepIndex == 3 || CurrentStepIndex == 4) {
			Invoke("OpenStep",0.5f);
		}
        if (CurrentStepIndex < TutorialSteps.Length)
        {
            CurrentStepIndex++;
        }
    }

	public void repeatStep(){
		StopAllCoroutines ();
        

		// Stepping back one index reopens the step Next has just closed, clamped at 0.
		CurrentStepIndex--;

        if (CurrentStepIndex < 0)
		{
			CurrentStepIndex = 0;
		}
		if(CurrentStepIndex < TutorialSteps.Length) {
			Invoke("OpenStep",1f);
		}
	}

    public void collectRewardTutorial()
    {

        // Adds a fixed 250 to cash through GameController.
        FindObjectOfType<GameController>().UpdateCash(250);

    }
	public void learnMore(){
		StopAllCoroutines ();

		if(CurrentStepIndex < TutorialSteps.Length){
			Invoke("OpenStep",1f);
		}

		// Once the index is past the last step, the practice tutorial is stored as done, its
		// buttons are hidden and the reward panel is shown.
		if(CurrentStepIndex >= TutorialSteps.Length) {
			isCompleted = true;
			PlayerPrefs.SetString("Tutorial_Practice","Done");

            for (int i = 0; i < ActionButtons.Length; i++)
            {
                ActionButtons[i].SetActive(false);
            }

            rewardPanel.SetActive(true);
		}
	}

	public void gotIt(){
		StopAllCoroutines ();
		if (gpc) {
			// Unpausing restores time scale 1 through setPauseStatus.
			gpc.setPauseStatus (false);
		}
		
		canSlowerDown = false;
		TutorialSteps[CurrentStepIndex].TutorialRefs.SetActive(false);
		UI.SetActive(false);
		
		TutorialSteps[CurrentStepIndex].OrignalRefs.itSelf.transform.SetParent(TutorialSteps[CurrentStepIndex].OrignalRefs.itsParent.transform, false);
		
		// Advances only within the range TutorialStatus set: level 1 covers steps 0 to 1, level 2
		// steps 2 to 5.
		if(CurrentStepIndex < EndStepIndex) {
			print ("before add Tutorial Step open  : current index : "+CurrentStepIndex+ " End index : "+ EndStepIndex); 
			CurrentStepIndex++;
			print ("Tutorial Step open  : current index : "+CurrentStepIndex+ " End index : "+ EndStepIndex); 
			Invoke("OpenStep",1f);
		}
		
		// Only level 2's run, the last one, marks the gameplay tutorial as done.
		if(EndStepIndex == 5){
			PlayerPrefs.SetString("Tutorial_Gameplay","Done");
		}

		if(CurrentStepIndex >= EndStepIndex) {
			isCompleted = true;
		}
	}
	
	public void TutorialStatus(int level){
		
		// Other level numbers keep the previous start and end indexes.
		if(level == 1){
			StartStepIndex = 0;
			EndStepIndex = 1;
		} else if(level == 2){
			StartStepIndex = 2;
			EndStepIndex = 5;
		}
		
		CurrentStepIndex = StartStepIndex;
		
		Invoke("OpenStep",1f);
	}

	public void OpenStep () {
		// Every step is visited, so only the current one stays shown and every other element goes
		// back to its home parent.
		if(TutorialSteps.Length > 0){
			for(int i= 0; i<TutorialSteps.Length; i++){
				if(i == CurrentStepIndex){
					TitleOfStep.text = TutorialSteps[i].NameOfStep;

					if (gpc) {
						// Sets the controller's isPause, which stops the countdown; Update then
						// eases the time scale down rather than cutting it at once.
						gpc.setPauseStatus (true);
					}
					
					if(TutorialSteps[i].ActiveObj.Length>0){
						for(int j = 0; j <TutorialSteps[i].ActiveObj.Length;j++){
							TutorialSteps[i].ActiveObj[j].SetActive(true);
						}
					}
					if(TutorialSteps[i].DisableObj.Length>0){
						for(int j = 0; j <TutorialSteps[i].DisableObj.Length;j++){
							TutorialSteps[i].DisableObj[j].SetActive(false);
						}
					}
					DescriptionOfStep.text = TutorialSteps[i].Description; 
					TutorialSteps[i].TutorialRefs.SetActive(true);
                    UI.SetActive(true);
					
					TutorialSteps[i].OrignalRefs.itSelf.transform.SetParent(TutorialSteps[i].TutorialRefs.transform, false);
					canSlowerDown = true;
				} else {
					
					TutorialSteps[i].TutorialRefs.SetActive(false);
					TutorialSteps[i].OrignalRefs.itSelf.transform.SetParent(TutorialSteps[i].OrignalRefs.itsParent.transform, false);
				}
			}
		}

		// Drops any other pending Invoke calls on this component, so a step is not opened twice.
		CancelInvoke ();
	}
	
	// Update is called once per frame
	void Update () {
		if(gpc){
			// Keeps the physics step at 0.01 seconds times the time scale, so physics runs at the
			// same rate per real second; at scale 0.05 it becomes 0.0005.
			Time.fixedDeltaTime = 0.01f * Time.timeScale;
			
			if(isCompleted){
                if (!gpc.getPauseStatus())
                {
					// A finished tutorial snaps straight to normal speed or to a full stop.
					if (Time.timeScale != 1)
					{
						Time.timeScale = 1;
						Time.fixedDeltaTime = 0.01f * Time.timeScale;
						ScaleOfTime = Time.timeScale;
					}
					
				}
				else
				{
					if (Time.timeScale != 0)
					{
						Time.timeScale = 0;
						Time.fixedDeltaTime = 0.01f * Time.timeScale;
						ScaleOfTime = Time.timeScale;
					}

				}
				
			} else {
				if (!gpc.getPauseStatus())
                {
					if (Time.timeScale != 1)
					{
						if(Time.timeScale > 1){
							Time.timeScale = 1;
						}
						// Each frame closes the fraction speedOfTime*3 of the remaining gap to
						// normal speed.
						Time.timeScale = Mathf.Lerp(Time.timeScale, 1, speedOfTime*3);
					}
					
					Time.fixedDeltaTime = 0.01f * Time.timeScale;
					ScaleOfTime = Time.timeScale;
					
				}
				else
				{
					if (Time.timeScale != 0)
					{
						if(Time.timeScale < 0.05){
							Time.timeScale = 0;
						}
						// While paused, the game slows toward 0.05 instead of stopping; with
						// speedOfTime 0.1, a scale of 1 becomes 1 + (0.05 - 1) × 0.1 = 0.905 on
						// the next frame.
						Time.timeScale = Mathf.Lerp(Time.timeScale, 0.05f, speedOfTime);
					}
					
					Time.fixedDeltaTime = 0.01f * Time.timeScale;
					ScaleOfTime = Time.timeScale;

                }
			}
		}
	}
	
	/// <summary>
	/// Reveals msg one character at a time, waiting twice the smoothed frame time between
	/// characters, then sets canSlowerDown.
	/// </summary>
	IEnumerator TypeMessage(string msg){
        message = string.Empty;
        DescriptionOfStep.text = string.Empty;
        message = msg;
		
		foreach(char c in message.ToCharArray()){
			yield return new WaitForSeconds(Time.smoothDeltaTime*2);
			DescriptionOfStep.text += c;
		}
		canSlowerDown = true;
		
	}
}
