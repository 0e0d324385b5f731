/*
 * Starts an async scene load and mirrors its progress into LoadingBar's fill each frame. Once
 * progress reaches 0.5, the ad flag is cleared. With OnStart set, enabling the object loads
 * LoadSceneName at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LaodingScene : MonoBehaviour {

	public Image LoadingBar;
	public bool isLoading=false,isAddShowing=false;
	AsyncOperation asop;

	public string LoadSceneName="MainMenu";
	public MyAds SelectAd=MyAds.UnityVideoAds;
	public enum MyAds{
		UnityVideoAds,
		HeyzapVideoAds,
		AdmobInterstitial,
	}

	public bool OnStart=false;
	void OnEnable(){
		if(OnStart){
			startScene(LoadSceneName,true,"Demo");
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isLoading==true && asop!=null){
			LoadingBar.fillAmount=asop.progress;
			if(asop.progress>=0.5f && isAddShowing){
				isAddShowing=false;
			}
		}
	}

	/// <summary>
	/// Overwrites LoadSceneName, so later reads of the field give the scene being loaded.
	/// </summary>
	public void startScene(string SceneName,bool canAdShow,string AdType){
		print("Loading Scene : "+SceneName);
		LoadSceneName=SceneName;
		isAddShowing=canAdShow;
		asop = SceneManager.LoadSceneAsync(LoadSceneName);
		isLoading=true;
	}
}
