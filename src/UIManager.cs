/*
 * Drives a mission-selection screen whose selected season, series and level numbers persist in
 * PlayerPrefs. Start seeds missing keys, restores the daily-mission countdown and draws the
 * highest unlocked level of the stored season and series. nextLevel, prevLevel, Draw and
 * UnlockAllLevels change the selection and redraw it through DrawUI. DrawUI copies the matching
 * level's data from GameDataReader into the texts, into the reward fields and into the enemy and
 * target fields. PlayGame checks three conditions, writes those values back to PlayerPrefs for the
 * gameplay scene and loads it, while Update and the application callbacks keep the daily countdown
 * running across pauses and restarts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Each "&lt;season&gt;&lt;series&gt;_LevelComp" key holds one more than the highest unlocked
/// level, so a level n is playable only while n is less than that value.
/// </summary>
public class UIManager : MonoBehaviour {

    public GameDataReader GameData;
    [Header("\t LEVEL SELECTION")]
    [Space(10)]
    public Text SEASON;
    public Text SERIES;
    public Text LEVEL;
    public Text OBJECTIVE;
    public Text LEVEL_TIME;
    public Text GOLD;
    public Text CASH;
    public Text XP;
    public Text GUN;
    public Text LEVEL_STATUS;
    public Text DAILY_TIME;
    public Text CONTRACTS;
    public Image STATUS_BAR;
    [Space(20)]
    public Image GUN_IMG;
    [Space(20)]
    public Sprite[] GunSprites;
    public Sprite Locked;
    public Sprite Unlocked;

    /// <summary>
    /// The enemy counts, target and time are overwritten by every successful DrawUI, so values set
    /// in the Inspector only last until the first draw.
    /// </summary>
    public int Chiefs;
    public int Commandors;
    public int Rangers;
    public int Soldiers;
    public float GameTime;

    public string CurrentSeries;
    public string GunTypeNeed;
    public string maintarget;
    public string recommendedGun;
    public string CurrentSeason;

    [Space(20)]
    public GameObject EquipButton;

    public AudioClip click;

    public GameController GC;
    public GunStore GS;

    /// <summary>
    /// Current level number within the selected season and series. It is kept between 1 and
    /// LevelComp - 1 by the navigation methods.
    /// </summary>
    int level = 1;
    public GameObject LoadingObj;

    public GameObject PrimaryUIObj;
    public GameObject DailyUIObj;
    public GameObject SupportUIObj;

    UIEffects Effects;

    /// <summary>
    /// Pairs a series name with its two highlight objects, so DrawUI can spin and colour the
    /// matching series entry and reset all the others to white.
    /// </summary>
    [System.Serializable]
    public class MissionsEffects
    {
       public string name;
       public GameObject Selector;
       public GameObject Rounder;
    }
    public MissionsEffects[] AllEffects;

    public GameObject StoryBoard;

    string message = string.Empty;


    void Awake()
    {
    }

    void Start()
    {
     
        GC = FindObjectOfType<GameController>();
        GS = FindObjectOfType<GunStore>();
        Effects = FindObjectOfType<UIEffects>();

        // A default of 2 means only level 1 of each series starts unlocked.
        if (!PlayerPrefs.HasKey("GlasgowPrimary_LevelComp"))
        {
            PlayerPrefs.SetInt("GlasgowPrimary_LevelComp", 2);
        }
        if (!PlayerPrefs.HasKey("GlasgowDaily_LevelComp"))
        {
            PlayerPrefs.SetInt("GlasgowDaily_LevelComp", 2);
        }
        if (!PlayerPrefs.HasKey("GlasgowSupport_LevelComp"))
        {
            PlayerPrefs.SetInt("GlasgowSupport_LevelComp", 2);
        }

        if (!PlayerPrefs.HasKey("GlasgowPrimary_Level"))
        {
            PlayerPrefs.SetInt("GlasgowPrimary_Level", 1);
        }
        if (!PlayerPrefs.HasKey("GlasgowDaily_Level"))
        {
            PlayerPrefs.SetInt("GlasgowDaily_Level", 1);
        }
        if (!PlayerPrefs.HasKey("GlasgowSupport_Level"))
        {
            PlayerPrefs.SetInt("GlasgowSupport_Level", 1);
        }


        if (!PlayerPrefs.HasKey("GPSeries"))
        {
            PlayerPrefs.SetString("GPSeries", "Primary");
        }
        if (!PlayerPrefs.HasKey("GPSeason"))
        {
            PlayerPrefs.SetString("GPSeason", "Glasgow");
        }

        //Daily Mission timer setting

        if(!PlayerPrefs.HasKey("DailyMissionTime"))
        {
            // Stored as DateTime.ToBinary text so the moment can be restored later with
            // FromBinary. It is only written when the key is missing.
            PlayerPrefs.SetString("DailyMissionTime", DateTime.Now.ToBinary().ToString());
        }

        if(!PlayerPrefs.HasKey("DailyMissionRemainingTime"))
        {
            // 86400 seconds is one full day of waiting for the next daily mission.
            PlayerPrefs.SetFloat("DailyMissionRemainingTime", 86400f);
        }

        // This runs before GameData is found, which works because dailyMissionSetting only touches
        // DAILY_TIME and PlayerPrefs.
        dailyMissionSetting();


        // GameData must be set before the DrawUI below, because DrawUI walks GameData.AllSeason.
        GameData = FindObjectOfType<GameDataReader>();

        // Selects the newest unlocked level. For example, a LevelComp of 4 gives level 3.
        level = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") - 1;
        PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level", level);

        DrawUI(PlayerPrefs.GetString("GPSeason"), PlayerPrefs.GetString("GPSeries"), level);

        if(Application.loadedLevel == 0)
        {
            IntegrationManager.Instance.ShowBanner();
        }

    }

   
    public void nextLevel()
    {

        level++;

        // Reaching LevelComp wraps back to 1, so stepping only cycles through unlocked levels.
        // With LevelComp 4, the sequence is 1, 2, 3, 1.
        if (level == PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp"))
        {
            level = 1;
        }      
        PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level", level);

         DrawUI(PlayerPrefs.GetString("GPSeason"), PlayerPrefs.GetString("GPSeries"), level);
       
    }
   
    public void prevLevel()
    {
        level--;
        // Going below 1 wraps to the newest unlocked level, which mirrors the wrap in nextLevel.
        if (level < 1)
        {
            level = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp")-1;
        }
        PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level", level);

        DrawUI(PlayerPrefs.GetString("GPSeason"), PlayerPrefs.GetString("GPSeries"), level);
    }

    public void Draw(string series)
    {
        // Switching series always jumps to that series' newest unlocked level instead of keeping
        // the current number.
        PlayerPrefs.SetString("GPSeries", series);
        level = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") - 1;
        PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level", level);
        print("Season : " + PlayerPrefs.GetString("GPSeason"));
        print("Series : " + series);
        print("Level : " + level);
        DrawUI(PlayerPrefs.GetString("GPSeason"), series, level);
    }

   
    public void UnlockAllLevels()
    {
        // Only the Glasgow Primary key is raised. If Glasgow Primary is selected, the level below
        // then becomes 15, and other series keep their own LevelComp.
        PlayerPrefs.SetInt("GlasgowPrimary_LevelComp", 16);
        level = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") - 1;
        PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level", level);

        DrawUI(PlayerPrefs.GetString("GPSeason"), PlayerPrefs.GetString("GPSeries"), level);
    }

   

    public void PlayGame()
    {
        if (PlayerPrefs.GetString("Sounds").Equals("True"))
        {
            GetComponent<AudioSource>().PlayOneShot (click);
        }
        
            // The three checks that follow each show a popup parented under the GameController and
            // return before anything is saved or loaded. LEVEL_STATUS was set to "Locked" by
            // DrawUI.
            if (LEVEL_STATUS.text.Equals("Locked"))
            {
                GC = FindObjectOfType<GameController>();
                GameObject popup = Instantiate(GC.popup);
                popup.GetComponent<PopUp>().setPopUp("Locked", "Can't go way!", "OK", "ok");
                popup.gameObject.transform.SetParent(GC.gameObject.transform, false);
                return;
            }

            // GunTypeNeed comes from the drawn level. The popup's button passes recommendedGun on
            // as its action value.
            if (PlayerPrefs.GetString(GunTypeNeed + "_CurrentGunName") == "NAN")
            {
                GC = FindObjectOfType<GameController>();
                GameObject popup = Instantiate(GC.popup);
                popup.GetComponent<PopUp>().setPopUp("Empty Inventory", "Check your Gun Inventory", "GUN STORE", recommendedGun);
                popup.gameObject.transform.SetParent(GC.gameObject.transform, false);
                return;
            }

            // A finished daily mission blocks replay until Update flips the state back to
            // "NotDone".
            if (CurrentSeries == "Daily" && GameConstants.getDailyMission() == "Done")
            {
                GC = FindObjectOfType<GameController>();
                GameObject popup = Instantiate(GC.popup);
                popup.GetComponent<PopUp>().setPopUp("Daily Missions", "you will get a new daily mission after a while", "OK", "ok");
                popup.gameObject.transform.SetParent(GC.gameObject.transform, false);
                return;
            }
		


			IntegrationManager.Instance.HideBanner();
            if (PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level") > 5)
            {
                PlayerPrefs.SetString("SadyTutorial", "Done");
            }
            // These values hand the drawn level's setup over to the gameplay scene through
            // PlayerPrefs. They are only as current as the last DrawUI that found a level.
            PlayerPrefs.SetInt("GPChiefs", Chiefs);
            PlayerPrefs.SetInt("GPCommandors", Commandors);
            PlayerPrefs.SetInt("GPRangers", Rangers);
            PlayerPrefs.SetInt("GPSoldiers", Soldiers);

            PlayerPrefs.SetString("GPTarget", maintarget);
            PlayerPrefs.SetFloat("GPTime", GameTime);

            // cash and gold may already include the 25% reduction that DrawUI applies to replays.
            // xp never does.
            PlayerPrefs.SetInt("CashReward", cash);
            PlayerPrefs.SetInt("GoldReward", gold);
            PlayerPrefs.SetInt("XpReward", xp);

            Effects.Show("energy");
            GC.UpdateEnergy(1);

            // Adds the time spent in this scene to a running total before the scene is left.
            PlayerPrefs.SetFloat("Timer", PlayerPrefs.GetFloat("Timer") + Time.timeSinceLevelLoad);

            FindObjectOfType<TutorialManager>().OpenTutorialStep(100);

            GameObject loading = Instantiate(LoadingObj);
            loading.GetComponent<Loading>().levelName("Gameplay_Gymnasium");
            loading.gameObject.transform.SetParent(GC.gameObject.transform, false);

    }

    /// <summary>
    /// Reward values set by DrawUI and read by PlayGame. They are not shown elsewhere.
    /// </summary>
    int cash;
    int gold;
    int xp;

    public void EquipAction()
    {

        GC.OpenMenu("GunStore");
        // Opens the store on the weapon type the level needs, with the level's recommended gun
        // preselected.
        GS.getDataForGun(GunTypeNeed, recommendedGun);

    }

    int total_levels;

    public DateTime CurrentTime;
    public DateTime PreviousTime;
    DateTime OldDate;
    DateTime currentDate;
    TimeSpan Difference;
    /// <summary>
    /// Rebuilds the countdown from the saved timestamp and the saved remaining seconds, so time
    /// spent away from the app is counted. States other than "Done" and "NotDone" leave every field
    /// unchanged.
    /// </summary>
    void dailyMissionSetting()
    {
        if (GameConstants.getDailyMission() == "Done")
        {
            currentDate = DateTime.Now;
            DateTime OldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("DailyMissionTime")));
            Difference = currentDate.Subtract(OldDate);
            // Subtracts the real time that has passed. For example, 86400 stored and 3600 seconds
            // elapsed gives 82800. A long absence can make the value negative, and Update then
            // resets the countdown on its next frame.
            dailyMissionRemainingTime = PlayerPrefs.GetFloat("DailyMissionRemainingTime") - Convert.ToSingle(Difference.TotalSeconds);
            canPlayDailyMission = true;
        }
        else if (GameConstants.getDailyMission() == "NotDone")
        {

            canPlayDailyMission = false;
            dailyMissionRemainingTime = 0;
            // The stored remaining time returns to a full day, ready for when the mission is next
            // marked "Done". The displayed countdown reads zero.
            PlayerPrefs.SetFloat("DailyMissionRemainingTime", 86400f);
            TimeSpan time = TimeSpan.FromSeconds(dailyMissionRemainingTime);
            DAILY_TIME.text = string.Format("{0:D2}h:{1:D2}m:{2:D2}s",
                                                       time.Hours,
                         time.Minutes,
                         time.Seconds);
        }
        print(GameConstants.getDailyMission() + " Hello");
    }

    public float dailyMissionRemainingTime;
    public bool canPlayDailyMission;
    /// <summary>
    /// Saves the current moment together with the remaining seconds, so the next
    /// dailyMissionSetting can subtract the offline time.
    /// </summary>
    private void OnApplicationQuit()
    {
        if (GameConstants.getDailyMission() == "Done")
        {
            PlayerPrefs.SetString("DailyMissionTime", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetFloat("DailyMissionRemainingTime", dailyMissionRemainingTime);
        }

    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {


            // Pausing saves the same pair of values as quitting does. Resuming recomputes the
            // countdown from that pair.
            if (GameConstants.getDailyMission() == "Done")
            { PlayerPrefs.SetString("DailyMissionTime", DateTime.Now.ToBinary().ToString());
              PlayerPrefs.SetFloat("DailyMissionRemainingTime", dailyMissionRemainingTime); }
        }
        else
        {

            if (GameConstants.getDailyMission() == "Done") {  dailyMissionSetting(); }
        }
    }
    public float timer;
    void Update()
    {

        // The countdown only runs while dailyMissionSetting has found the mission "Done".
        if (canPlayDailyMission)
        {
            dailyMissionRemainingTime -= Time.deltaTime;

            // Expiry makes the daily mission available again. dailyMissionSetting then clears
            // canPlayDailyMission and zeroes the remaining time, so the text below shows zero and
            // the countdown stops.
            if (dailyMissionRemainingTime < 0)
            {
                GameConstants.setDailyMission("NotDone");
                dailyMissionSetting();
            }
            // TimeSpan.Hours leaves out whole days, so only the hours, minutes and seconds within
            // the current day are shown.
            TimeSpan time = TimeSpan.FromSeconds(dailyMissionRemainingTime);
            DAILY_TIME.text = string.Format("{0:D2}h:{1:D2}m:{2:D2}s",
                                                       time.Hours,
                         time.Minutes,
                         time.Seconds);
        }


    }

    /// <summary>
    /// Reveals the objective one character at a time. Each character waits at least 0.01 seconds,
    /// so the shortest wait is one frame.
    /// </summary>
    IEnumerator TypeMessage(string msg)
    {
        message = string.Empty;
        OBJECTIVE.text = string.Empty;
        message = msg;

        foreach (char c in message)
        {
            yield return new WaitForSeconds(0.01f);
            OBJECTIVE.text += c;
        }

    }

    /// <summary>
    /// Searches the nested season, series and level lists for exact name and levelNo matches. If
    /// nothing matches, no field or UI element changes.
    /// </summary>
    public void DrawUI(string seasonName, string seriesName, int levelNumber)
    {


        for (int a = 0; a < GameData.AllSeason.Count; a++)  // check for seasons
        {
            if (GameData.AllSeason[a].Name.Equals(seasonName))
            {
                for (int b = 0; b < GameData.AllSeason[a].listOfSeries.Count; b++) //Check for series
                {
                    if (GameData.AllSeason[a].listOfSeries[b].Name.Equals(seriesName))
                    {
                        for (int c = 0; c < GameData.AllSeason[a].listOfSeries[b].listOfLevels.Count; c++)    //check for Level number
                        {
                            if (GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].levelNo == levelNumber)
                            {
                                LEVEL.text = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].levelNo.ToString() + "/" + GameData.AllSeason[a].listOfSeries[b].listOfLevels.Count.ToString();

                                 // Stops any earlier typing coroutine, so two objectives never
                                 // interleave in OBJECTIVE.text.
                                 StopAllCoroutines();
                                 StartCoroutine(TypeMessage(GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].Objective.ToString()));

                                total_levels = GameData.AllSeason[a].listOfSeries[b].listOfLevels.Count;

                                // Only one series panel is shown. The Support panel also refreshes
                                // the contract count.
                                if (seriesName == "Primary")
                                {
                                    PrimaryUIObj.SetActive(true);
                                    DailyUIObj.SetActive(false);
                                    SupportUIObj.SetActive(false);
                                }
                                else if (seriesName == "Daily")
                                {
                                    PrimaryUIObj.SetActive(false);
                                    DailyUIObj.SetActive(true);
                                    SupportUIObj.SetActive(false);
                                    
                                }
                                else if (seriesName == "Support")
                                {
                                    PrimaryUIObj.SetActive(false);
                                    DailyUIObj.SetActive(false);
                                    SupportUIObj.SetActive(true);
                                    CONTRACTS.text = GameConstants.getGameContracts().ToString();
                                }

                                // minutes is an int, so hours uses integer division. For example,
                                // a LevelTime of 3725 gives 62 minutes, 1 hour and 5 seconds,
                                // shown as 01:02:05.
                                int minutes = Mathf.FloorToInt(GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].LevelTime / 60);
                                int hours = Mathf.FloorToInt(minutes / 60);

                                int seconds = Mathf.FloorToInt(GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].LevelTime - minutes * 60);

                                LEVEL_TIME.text = string.Format("{00:00}:{01:00}:{02:00}", hours, minutes % 60, seconds);
                                GameTime = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].LevelTime;

                                cash = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].CashReward;
                                gold = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].GoldReward;

                                // Any level other than the newest unlocked one counts as a replay
                                // and loses 25% of its cash and gold, rounded down. For example,
                                // 250 cash drops by 62, to 188.
                                if (PlayerPrefs.GetInt(seasonName + seriesName + "_LevelComp") - levelNumber != 1)
                                {
									cash -= Mathf.FloorToInt(cash * .25f);
									gold -= Mathf.FloorToInt(gold * .25f);
                                }

                                GOLD.text = gold.ToString();
                                CASH.text = cash.ToString();
                                XP.text = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].Xp.ToString();
                                xp = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].Xp;

                                GUN.text = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].Gun;
                                recommendedGun = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].Gun;
                                // If no sprite is named after the level's gun, GUN_IMG keeps its
                                // previous sprite and recommendedGun keeps the level's own Gun
                                // string.
                                foreach (Sprite S in GunSprites)
                                { 
                                    if (S.name == GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].Gun)
                                    {
                                        GUN_IMG.sprite = S;
                                        recommendedGun = S.name;
                                    }
                                }

                                // Highlights the entry whose name matches the series with spinning
                                // tweens and yellow and red colours. Every other entry has its
                                // tweens stopped and is set to white.
                                for(int x = 0; x < AllEffects.Length; x++)
                                {
                                    if(AllEffects[x].name == GameData.AllSeason[a].listOfSeries[b].Name)
                                    {
                                        AllEffects[x].Rounder.GetComponent<TweenRotation>().enabled = true;
                                        AllEffects[x].Selector.GetComponent<TweenRotation>().enabled = true;
                                        AllEffects[x].Selector.GetComponent<Image>().color = Color.yellow;
                                        AllEffects[x].Rounder.GetComponent<Image>().color = Color.red;
                                    }
                                    else
                                    {
                                        AllEffects[x].Rounder.GetComponent<TweenRotation>().enabled = false;
                                        AllEffects[x].Selector.GetComponent<TweenRotation>().enabled = false;
                                        AllEffects[x].Selector.GetComponent<Image>().color = Color.white;
                                        AllEffects[x].Rounder.GetComponent<Image>().color = Color.white;
                                    }
                                }

                                Commandors = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].Commandors;
                                Soldiers = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].Soldiers;
                                Chiefs = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].Chiefs;
                                Rangers = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].Rangers;
                                maintarget = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].MainTarget;
                                GunTypeNeed = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].GunType;

                                SEASON.text = seasonName;
                                SERIES.text = seriesName;

                                CurrentSeason = seasonName;
                                CurrentSeries = seriesName;

                                // Levels below LevelComp are unlocked, and the bar shows levelNo
                                // out of the level count. Otherwise the status reads "Locked",
                                // which PlayGame checks before starting.
                                if (levelNumber < PlayerPrefs.GetInt(seasonName + seriesName + "_LevelComp"))
                                {
                                    LEVEL_STATUS.text = " ";
                                    STATUS_BAR.fillAmount = GameData.AllSeason[a].listOfSeries[b].listOfLevels[c].levelNo*1f / GameData.AllSeason[a].listOfSeries[b].listOfLevels.Count;
                                }
                                else
                                {
                                    LEVEL_STATUS.text = "Locked";
                                    LEVEL_STATUS.color = Color.red;
                                }


                            }
                        }

                    }

                }

            }
        }
    }

}
