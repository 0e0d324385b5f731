/*
 * On wake, chooses between the tutorial level and a saved level. It then activates the chosen
 * level of the chosen mission and switches off the rest. Outside Test mode the mission index is
 * forced to 0 and the level index comes from PlayerPrefs.
 */
using UnityEngine;

public class MissionHandler : MonoBehaviour 
{
	public bool Test;
	[Header("	Game Progression")]
	public int MissionNo;
	public	int LevelNo;

	public	Mission[] Missions;
	public bool Tutorial;
	public	GameObject TutorialLevel;
	
	void Awake()
	{
		// A missing key is stored as "Done", so the tutorial shows only if the key already holds
		// another value and Tutorial is set.
		if(!PlayerPrefs.HasKey("MyTutorial"))
		{
			PlayerPrefs.SetString("MyTutorial","Done");
			Tutorial = false;
		}
		if(PlayerPrefs.GetString("MyTutorial") == "Done")
		{
			Tutorial = false;
		}

		if(Tutorial)
		{
			ActiveTutorial();
		}else
		{
			if(!Test)
			{
				MissionNo = 0;
				// The stored level is 1-based: a saved 3 selects index 2, while a missing key
				// reads 0 and gives -1, which matches no level.
				LevelNo = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level")-1;
			}
			ActivateMission(MissionNo,LevelNo);
		}

	}

	void ActiveTutorial()
	{
		TutorialLevel.GetComponent<LevelProperties>().setTutorial(true);
		TutorialLevel.SetActive(true);
	}
	
	void ActivateMission(int msn, int lvl)
	{
		for(int i=0;i<Missions.Length;i++)
		{
			if(i == msn)
			{
				for(int j=0;j<Missions[i].Levels.Length;j++)
				{
					if(j == lvl)
					{
						Missions[i].MissionGame.SetActive(true);
						Missions[i].Levels[j].LevelGame.SetActive(true);
						Missions[i].Levels[j].ActiveObjects.SetActive(true);
						Missions[i].Levels[j].DeactiveObjects.SetActive(false);
						
						Missions[i].Levels[j].LevelGame.GetComponent<LevelProperties>().MyLevelNo = (j+1);
						
					}else
					{
						Missions[i].Levels[j].LevelGame.SetActive(false);
						Missions[i].Levels[j].ActiveObjects.SetActive(false);
						Missions[i].Levels[j].DeactiveObjects.SetActive(false);
					}
				}
			}else
			{
				Missions[i].MissionGame.SetActive(false);
				Missions[i].ActiveObjects.SetActive(false);
				Missions[i].DeactiveObjects.SetActive(false);
			}
		}
	}
}
