/*
 * On click, stops the webcam if present and loads levelName; an empty name is ignored.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public string levelName;
	
	private void OnClick () {
		if(!string.IsNullOrEmpty(levelName)){
			if(WebCamHandler.Instance){
				WebCamHandler.Instance.StopWebCam();
			}
			Application.LoadLevel(levelName);
		}
	}
}
