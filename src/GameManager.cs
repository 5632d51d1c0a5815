using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager Instance;

	// One sound per level.
	public AudioClip[] sounds;
	public int itemsIndex;
	public bool isClicked;

	void Awake(){
		Instance = this;
	}

	/// <summary>
	/// Makes the level the current item; its animation plays sounds[index] once at its last frame.
	/// </summary>
	public void LoadLevel(int index){
		itemsIndex = index;
		isClicked = true;
	}
}
