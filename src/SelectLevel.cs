/*
 * Drives the level picker: one entry of levels is shown at a time, the arrow methods cycle through
 * it with wrap-around, and LoadLevel hides the picker, shows the game container and passes the
 * chosen index to GameManager. Instance holds the most recently awakened picker.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {
	public static SelectLevel Instance;
	public GameObject mainMenuContainer;
	public GameObject levelSelectContainer;
	public GameObject gameContainer;
	
	public GameObject[] levels;
	public int imageIndex;
	public int maxIndex;
	public int prevIndex;

	void Awake(){
		Instance = this;
		// levels must hold at least one entry, since levels[0] is shown straight away; with four
		// levels maxIndex is 3.
		maxIndex = levels.Length-1;
		levels[0].SetActive(true);
	}

	void Start(){
		ShowLevelSelect();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void SwitchLeft(){
		prevIndex = imageIndex;
		// Wraps around: from index 0 with maxIndex 3 the picker moves to 3.
		if(imageIndex==0){
			imageIndex = maxIndex;
		}else{
			imageIndex--;
		}
		
		levels[prevIndex].SetActive(false);
		levels[imageIndex].SetActive(true);
	}

	
	public void SwitchRight(){
		prevIndex = imageIndex;
		levels[imageIndex].SetActive(false);
		if(imageIndex==maxIndex){
			imageIndex = 0;
		}else{
			imageIndex++;
		}
		levels[prevIndex].SetActive(false);
		levels[imageIndex].SetActive(true);
	}

	public void ShowLevelSelect(){
		levelSelectContainer.SetActive(true);
		gameContainer.SetActive(false);
	}
	public void CloseLevelSelect(){
		levelSelectContainer.SetActive(false);
		gameContainer.SetActive(true);
	}

	public void LoadLevel(){
		CloseLevelSelect();
		GameManager.Instance.LoadLevel(imageIndex);
	}
}
