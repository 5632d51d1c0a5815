/*
 * Two-state button whose normal sprite reflects State; it starts false when global audio volume is
 * 0, otherwise at startingState. Each click flips State and swaps the sprite.
 */
using UnityEngine;

public class ToggleImage : MonoBehaviour {

	public string trueSpriteName;
	public string falseSpriteName;
	public bool State { get; private set; }

	public UIButton button;
	public bool startingState = true;

	private void Start(){
		State = startingState;
		if(AudioListener.volume==0){
			State = false;
		}
		if(State){
			button.normalSprite = trueSpriteName;
		}else{
			button.normalSprite = falseSpriteName;
		}
	}
	
	public void OnClick(){
		State = !State;
		if(State){
			button.normalSprite = trueSpriteName;
		}else{
			button.normalSprite = falseSpriteName;
		}
	}
	
}
