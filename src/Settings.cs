/*
 * Keeps the best score in PlayerPrefs and a static cache, forwards ad calls to AdMob when it
 * exists, and maps the back button to scene changes. With dontDestroy set, Awake keeps the first
 * instance across scenes and destroys later copies.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
	public static Settings Instance;
	public static string bestScoreSaveKey = "BestScore";
	public bool dontDestroy = true;

	public static int bestScore;
	public static bool isGameStarted = false;

	private void Awake(){
		if(dontDestroy){
			if(Instance!=null){
				Destroy(gameObject);
			}else{
				Instance = this;
				DontDestroyOnLoad(this);
			}
		}else{
			Instance = this;
		}
		// Runs on every Awake, including a copy that is being destroyed.
		bestScore = GetBestScore();
	}

	private void Start () {
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	public static int GetBestScore(){
		// PlayerPrefs returns 0 when the key was never saved.
		return PlayerPrefs.GetInt(bestScoreSaveKey);
	}
	
	public static void SaveNewBestScore(int value){
		bestScore = value;
		PlayerPrefs.SetInt(bestScoreSaveKey, value);
	}

	public static void ReloadNormalBanner(){
		if(AdMob.Instance){
			AdMob.Instance.ReloadNormalBanner();
		}
	}

	public static void ShowInterstitialBanner(){
		if(AdMob.Instance){
			AdMob.Instance.ShowInterstitialBanner();
		}
	}

	void OnBackButtonPressed () {
		
		var loadedLevel = Application.loadedLevel;

		// Scene index 1 returns to "menu" and index 0 quits; any other scene ignores the press.
		switch(loadedLevel){
		case 1:
			Application.LoadLevel("menu");
		break;
		case 0:
			Application.Quit();
		break;
		}

	}
}
