/*
 * Runs one gameplay session: a countdown timer, kill-target tracking, score and cash totals,
 * pausing, and the win or loss sequence that ends by loading another scene. Start resets per-level
 * PlayerPrefs and shows the target count. Update counts time down unless isPause is set, and
 * updateTarget, PlayerDead or the timer lead into GameCompleted and the OnGameOver or OnGameUp
 * coroutines. Those coroutines set isOver, which makes Update fade the blacky overlay in, write
 * progress to PlayerPrefs keys built from GPSeason and GPSeries, wait five seconds and call
 * showLoadingBar. The tutorial and the pause buttons share isPause through setPauseStatus, Hud and
 * pauseButtonsAction.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayController: MonoBehaviour {
	
	public int size;
	public AudioClip click;
    public GameObject pauseMenu;
	public NavMeshAgent agent;
	/// <summary>
	/// Seconds left in the countdown; setGameTime sets it and Update subtracts frame time from it.
	/// </summary>
	public float time;
	/// <summary>
	/// Starting duration, kept unchanged so the time bar can show the time left as a fraction of
	/// it.
	/// </summary>
	public float GameTime;
	public AudioSource Musics;
	public GameObject HintPanel;
	public GameObject ObjectivePanel;
	public Text titleObjective;
	public Text messageObjetive;
	public Text targetTxt;
	public Image TimeBar;
	public Image PlayerHealth;
	
	public GameObject ReloadingGunIndications;
	
	private LevelProperties lp;
	
	private bool isGameStarted;
	public Text GameTimerTxt;
	public int total_target; // Total animal to kill in game
	
	private bool isLoading;
    public GameObject LoadingObj;
	public Text cashTxt;
	public Text targetText;
	public Text scoreTxt;
	public Image blacky;
	
	/// <summary>
	/// Pause-menu choice ("replay" or "main") read by the paused branch of showLoadingBar; set to
	/// the result status when the level ends.
	/// </summary>
	private string action;

	/// <summary>
	/// Set when the level ends; it stops the countdown and makes Update fade the blacky overlay in.
	/// </summary>
	public bool isOver;
	private int targetKilled;
	/// <summary>
	/// Set when the countdown reaches zero, so a later kill can no longer meet the target.
	/// </summary>
	private bool isTimeUp;
	
	public AudioSource audioPlayer;
	public AudioClip[] ComandingSounds;
	public AudioClip[] LevelFailedSounds;
	public AudioClip[] LevelCompletedSounds;
	
	private int myScore;
	private int myBonus;

	public GameObject Notify;
	public Text notifyTitleTxt;
	public Text notifyMessageTxt;
	
	public Camera PlayerCameraGamePlay;
	
	public GameObject LastActionOdSeason;
	public GameObject CanvasObj;
	
	/// <summary>
	/// While true, Update skips the countdown; pausing, the objective panel and tutorial steps all
	/// set it.
	/// </summary>
	public  bool isPause;

	public Image getHealthBarImage() {
		return PlayerHealth;
	}

	void Awake(){

		// Background music follows the stored setting; only the exact string "True" plays it.
		if(PlayerPrefs.GetString("Musics").Equals("True")){
			Musics.Play();
		} else {
			Musics.Stop();
		}

		// The overlay starts fully transparent and lets clicks through, so the level opens
		// unobscured until isOver fades it in.
		Color C = blacky.color;
		C.a = 0;
		blacky.raycastTarget=false;
		blacky.color = C;
	}
	
	public void setGameTime(float t) {
		time = t;
		GameTime = t;
	}


	public void PlayerDead(){
		isGameStarted = false;
		StartCoroutine(OnGameOver());
	}
	
	public void setGameTarget(int v) {
		total_target = v;
	}

	public void RelaodingGun(bool isReload){
		ReloadingGunIndications.SetActive(isReload);
	}

	public void Start(){

		lp = FindObjectOfType<LevelProperties>();

		// Copies the current level number, read from the key built from season and series, into a
		// separate key. It then clears the stored bonus so addCash counts from zero for this
		// level.
		PlayerPrefs.SetInt("ZalrotroTutorialLevelPlayed", PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level"));
		PlayerPrefs.SetInt("LevelBonus", 0);

		if(IntegrationManager.Instance){
			IntegrationManager.Instance.HideBanner();
		}

		// Resets the time scale in case an earlier pause left it at zero.
		Time.timeScale = 1f;
		
		// targetKilled is still zero here, so this shows "0 / N" with whatever total_target holds
		// at this point.
		targetTxt.text = (targetKilled) + " / " + total_target.ToString();
		
		isGameStarted = true;
		
		Notify.SetActive(false);
	}


	public void showObjective(){
		// While the gameplay tutorial is unfinished it takes the place of the objective panel;
		// TutorialStatus picks its step range from the level number.
		if (PlayerPrefs.GetString("Tutorial_Gameplay").Equals("NotDone")) {
			int index = PlayerPrefs.GetInt (PlayerPrefs.GetString ("GPSeason") + PlayerPrefs.GetString ("GPSeries") + "_Level");
			if(PlayerPrefs.GetString("Tutorial_Gameplay") != "Done" && FindObjectOfType<GamePlayTutorial>())
            {
                FindObjectOfType<GamePlayTutorial>().TutorialStatus(index);
            }

		} else {
			if(ObjectivePanel) {
				// Only isPause is set, not the time scale, so the countdown stops but the scene
				// keeps running behind the panel.
				isPause = true;
				titleObjective.text = "Objective";
				messageObjetive.text = lp.getObjective();
				ObjectivePanel.SetActive(true);
			}
		}
	}
	
	void Update () 
	{
		// The fade runs before the pause check. Alpha moves by deltaTime/2 per frame, so a full
		// fade takes about two seconds of scaled time.
		if(blacky) {
			Color c = blacky.color;
			if(isOver){
				if(c.a != 1){
					blacky.raycastTarget=true;
					c.a = Mathf.MoveTowards(c.a, 1, Time.deltaTime/2);
					blacky.color = c;
				}
			} else {
				if(c.a != 1){
					blacky.raycastTarget=false;
					c.a = Mathf.MoveTowards(c.a, 0, Time.deltaTime/2);
					blacky.color = c;
				}
			}
		}
	
		
		if (isPause)
		{
			return;
		}
		else 
		{
			
			if(isGameStarted && !isOver){
				time-= Time.deltaTime;
				// Splits the remaining seconds into parts; for time = 125.4, m = 2, h = 0 and s =
				// floor(125.4 - 120) = 5.
				int m = Mathf.FloorToInt(time / 60f);
				int h = Mathf.FloorToInt(m / 60f);
				int s = Mathf.FloorToInt(time- (m * 60));
				
				
				// Below one second the countdown is clamped to zero and ended once; clearing
				// isGameStarted keeps this block from running again.
				if(time < 1){
					time = 0;
					isGameStarted = false;
					isTimeUp = true;
					GameCompleted("GameOverTimer");
				}
				GameTimerTxt.text = string.Format ("{00:00}:{01:0}:{02:00}", h, m, s);
				
				if(TimeBar){
					// Fraction of time left; with GameTime 300 and time 150 the bar is half full.
					TimeBar.fillAmount = time/GameTime;
				}
			}
		}
	}
	
	public void getCountForAnimal(){
		
	}
	
	public void updateTarget(int count){
		// count is added as given, so a caller can report several kills at once.
		targetKilled += count;

		targetTxt.text = ( targetKilled) + " / " + total_target.ToString();
		
		// The target counts as met only if time has not run out, and every call after the count
		// reaches total_target takes this branch again.
		if((targetKilled) >= total_target && !isTimeUp ){

            lp.LevelStatusUpdate();

			notifyTitleTxt.text = "Great";
            if (lp.getDropThingLevelStatus())
            {
                notifyMessageTxt.text = "Move to the point marked at the map";
            }
            else
            {
                notifyMessageTxt.text = "Move to the point marked at the map";
            }
			
			Notify.SetActive(true);
			
			if(audioPlayer){
				audioPlayer.Stop();
				// The last commanding clip is reserved for reaching the target.
				audioPlayer.clip = ComandingSounds[ComandingSounds.Length-1];
				audioPlayer.Play();
			}
		} else {
			
			if(audioPlayer){
				audioPlayer.Stop();
				// Random.Range with integers excludes its upper bound, so Length-1 keeps the last
				// clip out of the random pick.
				audioPlayer.clip = ComandingSounds[Random.Range(0,ComandingSounds.Length-1)];
				audioPlayer.Play();
			}
		}
	}
	
	public void addScore(int score){
		myScore += score;
		scoreTxt.text = myScore.ToString();
		// The running total is written to PlayerPrefs on every call, so the stored value matches
		// the display.
		PlayerPrefs.SetInt("PlayerGameScore", myScore);
	}
	
	public void addCash(int bonus){
		myBonus += bonus;
		cashTxt.text = myBonus.ToString();
		PlayerPrefs.SetInt("LevelBonus", myBonus);
	}


	public void GameCompleted(string reason){
		// Reasons are compared as exact strings. An unknown reason skips every branch but still
		// shows Notify with whatever text it last held.
		if(reason.Equals("GameOverTimer")){
			notifyTitleTxt.text = "Time's Up!";
			notifyMessageTxt.text = "You ran out of time";
			StartCoroutine(OnGameOver());
		}
		
		if(reason.Equals("GameOverHealth")){
			notifyTitleTxt.text = "You are Dead";
			notifyMessageTxt.text = "powerup your weapons";
			StartCoroutine(OnGameOver());
		}
		
		if(reason.Equals("GameUp")){
			notifyTitleTxt.text = "Objective Achieved";
			notifyMessageTxt.text = "You have completed the mission";
			StartCoroutine(OnGameUp());
		}
		
		Notify.SetActive(true);
	}
	
	/// <summary>
	/// Shared loss path for the timer and health reasons and for PlayerDead; PlayerDead calls it
	/// directly, so Notify keeps its earlier text.
	/// </summary>
	public IEnumerator OnGameOver(){

        PlayerPrefs.SetString("GameStatus", "GameOver");
		
		isOver = true;

		// A failed daily mission is reset to not done.
		if(PlayerPrefs.GetString("GPSeries") == "Daily") {
			GameConstants.setDailyMission("NotDone");
		}
		
		if(audioPlayer){
			audioPlayer.Stop();
			// Here the whole array is in range for the random pick, because the integer upper
			// bound is exclusive.
			audioPlayer.clip = LevelFailedSounds[Random.Range(0,LevelFailedSounds.Length)];
			audioPlayer.Play();
		}

		// WaitForSeconds uses scaled time, so this delay stretches if the time scale is lowered.
		yield return new WaitForSeconds(5);
		showLoadingBar("gameover");
	}
	
	IEnumerator OnGameUp(){
        PlayerPrefs.SetString("GameStatus", "GameUp");

		if(PlayerPrefs.GetString("GPSeries") == "Daily") {

			// We take the current time into account while assigning the completion of objectives.
            GameConstants.setDailyMission("Done");
            // The completion moment is stored as DateTime.ToBinary text, and the countdown to the
            // next daily mission as 86400 seconds (24 × 60 × 60).
            PlayerPrefs.SetString("DailyMissionTime", System.DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetFloat("DailyMissionRemainingTime", (24f * 60f) * 60f);

            // Unlocks the next level only when the newest unlocked level is played. With _Level 3
            // and _LevelComp 4 the difference is 1, so _LevelComp becomes 5; playing level 2 again
            // leaves it unchanged. From level 10 on, _LevelComp is set to 2.
            if (PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level") < 10)
            {
                if (PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") - PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level") == 1)
                {
                    PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp", PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") + 1);
                }
            }
            else
            {
                PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp", 2);
            }
		}
        else if (PlayerPrefs.GetString("GPSeries") == "Support")
        {

            // Support levels also update contracts before applying the same unlock rule.
            GameConstants.setGameContracts();

            if (PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level") < 10)
            {
                if (PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") - PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level") == 1)
                {
                    PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp", PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") + 1);
                }
            }
            else
            {
                PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp", 2);
            }
        }
        else if (PlayerPrefs.GetString("GPSeries") == "Primary")
        {
            // Primary levels unlock up to level 15 and have no reset branch.
            if (PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level") < 15)
            {
                if (PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") - PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level") == 1)
                {
                    PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp", PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") + 1);
                }
            }
        }

		// At level 15 the gameplay camera, its audio listener and the HUD give way to
		// LastActionOdSeason; this branch neither plays a sound nor loads a scene.
		if (PlayerPrefs.GetInt (PlayerPrefs.GetString ("GPSeason") + PlayerPrefs.GetString ("GPSeries") + "_Level") == 15) 
		{
			PlayerCameraGamePlay.enabled = false;
			PlayerCameraGamePlay.gameObject.GetComponent<AudioListener> ().enabled = false;
			CanvasObj.SetActive (false);
			LastActionOdSeason.SetActive (true);
		} else 
		{
			if(audioPlayer){
				audioPlayer.Stop();
				audioPlayer.clip = LevelCompletedSounds[Random.Range(0,LevelCompletedSounds.Length)];
				audioPlayer.Play();
			}
			
			// isOver starts the overlay fade during the five-second wait.
			isGameStarted = false;
			isOver = true;

			yield return new WaitForSeconds(5);
			showLoadingBar("gameup");
		}


	}
	
	public void showLoadingBar(string gameStatus){
		// Pause-menu exits rely on action having been set by pauseButtonsAction first.
		if(gameStatus.Equals("paused")){
			GameObject go = Instantiate(LoadingObj);
			go.name = "Loading...";
			
			if(action.Equals("replay")){
				// Seconds played in this scene are added to a running Timer total before leaving.
				PlayerPrefs.SetFloat("Timer", PlayerPrefs.GetFloat("Timer") + Time.timeSinceLevelLoad);

				// replay reloads the scene by its current name.
				go.GetComponent<Loading>().levelName(Application.loadedLevelName);
			} else if(action.Equals("main")){
				PlayerPrefs.SetFloat("Timer", PlayerPrefs.GetFloat("Timer") + Time.timeSinceLevelLoad);
                go.GetComponent<Loading>().levelName("MainMenuZalrotro");
				// Leaving for the main menu from pause clears the result status, so no win or loss
				// is recorded.
				PlayerPrefs.SetString("GameStatus", "NONE");
				
			}
			
			// With worldPositionStays false, the loading object takes the canvas's local layout.
			go.gameObject.transform.SetParent(CanvasObj.transform, false);
		} else if(gameStatus.Equals("gameover") || gameStatus.Equals("gameup")){
			// Both results load the main menu, and action records which one it was.
			action = gameStatus;
			GameObject go = Instantiate(LoadingObj);
			go.name = "Loading...";
			PlayerPrefs.SetFloat("Timer", PlayerPrefs.GetFloat("Timer") + Time.timeSinceLevelLoad);
            go.GetComponent<Loading>().levelName("MainMenuZalrotro");
			go.gameObject.transform.SetParent(CanvasObj.transform, false);
			
		}
		
		
		
	}
	
	public void pauseButtonsAction(string type){
		if(PlayerPrefs.GetString("Sounds").Equals("True")){
			// The click plays through this object's own AudioSource component.
			this.GetComponent<AudioSource>().PlayOneShot(click);
		}
	
		if(type.Equals("resume")){
			isPause = false;
			pauseMenu.SetActive(false);
			// Only resume restores the time scale; replay and main leave it as it is while the
			// loading object takes over.
			Time.timeScale = 1f;
		} else if(type.Equals("replay")){
			action = type;
			showLoadingBar("paused");
		} else if(type.Equals("main")){
			action = type;
			showLoadingBar("paused");
		}
	}

	// Public methods to set and get pause (used with Tutorial for the time being)
	public void setPauseStatus(bool status)
    {
		isPause = status;
        // Pausing leaves the time scale alone, and the tutorial's Update eases it toward slow
        // motion instead; unpausing snaps it back to 1.
        if (!isPause)
        {
            Time.timeScale = 1;
        }
	}

	public bool getPauseStatus()
    {
		return isPause;
	}
	
	public void Hud(string name){
		if(name.Equals("pause")){
			if(PlayerPrefs.GetString("Sounds").Equals("True")){
				this.GetComponent<AudioSource>().PlayOneShot(click);
			}
			isPause = true;
			pauseMenu.SetActive(true);
			// Unlike setPauseStatus, the pause button freezes time outright.
			Time.timeScale = 0f;
		} 
	}
}
